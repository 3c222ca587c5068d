using System;

namespace WizardWrx.DLLServices2
{
    /// <summary>
    /// The colors of error messages, one settable pair for each severity.
    /// </summary>
    public class ErrorMessagesInColor : MessageInColor
    {
        public enum ErrorSeverity
        {
            Fatal,
            Recoverable
        }   // public enum ErrorSeverity

        public static ConsoleColor FatalExceptionTextColor { get; set; } = ConsoleColor.Yellow;
        public static ConsoleColor FatalExceptionBackgroundColor { get; set; } = ConsoleColor.Black;
        public static ConsoleColor RecoverableExceptionTextColor { get; set; } = ConsoleColor.White;
        public static ConsoleColor RecoverableExceptionBackgroundColor { get; set; } = ConsoleColor.DarkBlue;

        public ErrorMessagesInColor( ConsoleColor pclrTextColor, ConsoleColor pclrBackgroundColor )
            : base( pclrTextColor, pclrBackgroundColor )
        {
        }   // public ErrorMessagesInColor

        /// <summary>
        /// Returns an instance that holds the current pair of colors of the severity.
        /// </summary>
        public static ErrorMessagesInColor GetDefaultErrorMessageColors( ErrorSeverity penmSeverity )
        {
            return penmSeverity == ErrorSeverity.Fatal
                ? new ErrorMessagesInColor( FatalExceptionTextColor, FatalExceptionBackgroundColor )
                : new ErrorMessagesInColor( RecoverableExceptionTextColor, RecoverableExceptionBackgroundColor );
        }   // public static ErrorMessagesInColor GetDefaultErrorMessageColors

        public static MessageInColor GetDefaultMessageColors( ErrorSeverity penmSeverity )
        {
            ErrorMessagesInColor emc = GetDefaultErrorMessageColors( penmSeverity );
            return new MessageInColor( emc.MessageForegroundColor, emc.MessageBackgroundColor );
        }   // public static MessageInColor GetDefaultMessageColors
    }   // public class ErrorMessagesInColor
}   // namespace WizardWrx.DLLServices2
