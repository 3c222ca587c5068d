using System;

namespace WizardWrx.DLLServices2
{
    /// <summary>
    /// Reports exceptions in one standard format, to the console in the fatal colors of
    /// ErrorMessagesInColor or plainly to standard error.
    /// </summary>
    public class ExceptionLogger
    {
        const string MSG_TPL = "An exception of type {0} arose in method {1}: {2}";

        [Flags]
        public enum OutputOptions
        {
            DirectConsoleOut = 1,
            RestoreColors = 2
        }   // public enum OutputOptions

        private ConsoleColor _clrSavedTextColor;
        private ConsoleColor _clrSavedBackgroundColor;

        public OutputOptions OptionFlags { get; set; }

        public void ReportException( Exception pexAll, string pstrMethodName )
        {
            string strMessage = string.Format( MSG_TPL, pexAll.GetType( ).FullName, pstrMethodName, pexAll.Message );

            if ( !OptionFlags.HasFlag( OutputOptions.DirectConsoleOut ) )
            {
                Console.Error.WriteLine( strMessage );
            }
            else if ( OptionFlags.HasFlag( OutputOptions.RestoreColors ) )
            {
                MessageInColor.RGBWriteLine( ErrorMessagesInColor.FatalExceptionTextColor,
                    ErrorMessagesInColor.FatalExceptionBackgroundColor, "{0}", strMessage );
            }
            else
            {   // The console keeps the colors of the report.
                Console.ForegroundColor = ErrorMessagesInColor.FatalExceptionTextColor;
                Console.BackgroundColor = ErrorMessagesInColor.FatalExceptionBackgroundColor;
                Console.WriteLine( strMessage );
            }
        }   // public void ReportException

        public void SaveCurrentColors( )
        {
            _clrSavedTextColor = ErrorMessagesInColor.FatalExceptionTextColor;
            _clrSavedBackgroundColor = ErrorMessagesInColor.FatalExceptionBackgroundColor;
        }   // public void SaveCurrentColors

        public void RestoreSavedColors( )
        {
            ErrorMessagesInColor.FatalExceptionTextColor = _clrSavedTextColor;
            ErrorMessagesInColor.FatalExceptionBackgroundColor = _clrSavedBackgroundColor;
        }   // public void RestoreSavedColors
    }   // public class ExceptionLogger
}   // namespace WizardWrx.DLLServices2
