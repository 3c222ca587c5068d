using System;
using System.IO;
using WizardWrx.DLLServices2;
using Xunit;

namespace DLLServices2TestStand.Tests
{
    /// <summary>
    /// Every test that changes the static colors or the console stays in this class, so that
    /// none of them race.
    /// </summary>
    public class ColorRuleTests
    {
        static private void SetConsoleColors( )
        {
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.BackgroundColor = ConsoleColor.Black;
        }   // static private void SetConsoleColors

        [Fact]
        public void ReportExceptionFollowsItsOptions( )
        {
            TextWriter twOut = Console.Out;
            TextWriter twError = Console.Error;
            StringWriter swOut = new StringWriter( );
            StringWriter swError = new StringWriter( );
            Console.SetOut( swOut );
            Console.SetError( swError );
            try
            {
                ExceptionLogger exl = new ExceptionLogger( );
                exl.ReportException( new InvalidOperationException( "plain {0}" ), "First" );
                Assert.Equal( "An exception of type System.InvalidOperationException arose in method First: plain {0}",
                    swError.ToString( ).TrimEnd( ) );
                Assert.Equal( "", swOut.ToString( ) );

                // On the console without RestoreColors, the console keeps the fatal colors.
                exl.OptionFlags = ExceptionLogger.OutputOptions.DirectConsoleOut;
                SetConsoleColors( );
                exl.ReportException( new Exception( "kept" ), "Second" );
                Assert.Contains( "arose in method Second: kept", swOut.ToString( ) );
                Assert.Equal( ErrorMessagesInColor.FatalExceptionTextColor, Console.ForegroundColor );
                Assert.Equal( ErrorMessagesInColor.FatalExceptionBackgroundColor, Console.BackgroundColor );

                // With RestoreColors, the colors from before the report come back.
                exl.OptionFlags |= ExceptionLogger.OutputOptions.RestoreColors;
                SetConsoleColors( );
                exl.ReportException( new Exception( "restored" ), "Third" );
                Assert.Contains( "arose in method Third: restored", swOut.ToString( ) );
                Assert.Equal( ConsoleColor.Gray, Console.ForegroundColor );
                Assert.Equal( ConsoleColor.Black, Console.BackgroundColor );
            }
            finally
            {
                Console.SetOut( twOut );
                Console.SetError( twError );
            }
        }   // public void ReportExceptionFollowsItsOptions

        [Fact]
        public void RestoreSavedColorsPutsBackTheSavedFatalPair( )
        {
            ExceptionLogger exl = new ExceptionLogger( );
            ErrorMessagesInColor.FatalExceptionTextColor = ConsoleColor.Cyan;
            ErrorMessagesInColor.FatalExceptionBackgroundColor = ConsoleColor.DarkRed;
            exl.SaveCurrentColors( );
            ErrorMessagesInColor.FatalExceptionTextColor = ConsoleColor.Red;
            ErrorMessagesInColor.FatalExceptionBackgroundColor = ConsoleColor.White;
            exl.RestoreSavedColors( );
            Assert.Equal( ConsoleColor.Cyan, ErrorMessagesInColor.FatalExceptionTextColor );
            Assert.Equal( ConsoleColor.DarkRed, ErrorMessagesInColor.FatalExceptionBackgroundColor );
        }   // public void RestoreSavedColorsPutsBackTheSavedFatalPair

        [Fact]
        public void WriteLinePutsBackTheConsoleColors( )
        {
            TextWriter twOut = Console.Out;
            StringWriter swOut = new StringWriter( );
            Console.SetOut( swOut );
            try
            {
                SetConsoleColors( );
                new MessageInColor( ConsoleColor.White, ConsoleColor.DarkGray ).WriteLine( "{0} on {1}", "A", "B" );
                Assert.Equal( "A on B", swOut.ToString( ).TrimEnd( ) );
                Assert.Equal( ConsoleColor.Gray, Console.ForegroundColor );
                Assert.Equal( ConsoleColor.Black, Console.BackgroundColor );
            }
            finally
            {
                Console.SetOut( twOut );
            }
        }   // public void WriteLinePutsBackTheConsoleColors

        [Fact]
        public void DefaultColorsFollowTheCurrentPairOfEachSeverity( )
        {
            ErrorMessagesInColor.FatalExceptionTextColor = ConsoleColor.Green;
            ErrorMessagesInColor.FatalExceptionBackgroundColor = ConsoleColor.DarkCyan;
            ErrorMessagesInColor.RecoverableExceptionTextColor = ConsoleColor.Magenta;
            ErrorMessagesInColor.RecoverableExceptionBackgroundColor = ConsoleColor.DarkYellow;

            MessageInColor [ ] amicFatal = { ErrorMessagesInColor.GetDefaultErrorMessageColors( ErrorMessagesInColor.ErrorSeverity.Fatal ),
                ErrorMessagesInColor.GetDefaultMessageColors( ErrorMessagesInColor.ErrorSeverity.Fatal ) };
            MessageInColor [ ] amicRecoverable = { ErrorMessagesInColor.GetDefaultErrorMessageColors( ErrorMessagesInColor.ErrorSeverity.Recoverable ),
                ErrorMessagesInColor.GetDefaultMessageColors( ErrorMessagesInColor.ErrorSeverity.Recoverable ) };

            foreach ( MessageInColor mic in amicFatal )
            {
                Assert.Equal( ConsoleColor.Green, mic.MessageForegroundColor );
                Assert.Equal( ConsoleColor.DarkCyan, mic.MessageBackgroundColor );
            }   // foreach ( MessageInColor mic in amicFatal )

            foreach ( MessageInColor mic in amicRecoverable )
            {
                Assert.Equal( ConsoleColor.Magenta, mic.MessageForegroundColor );
                Assert.Equal( ConsoleColor.DarkYellow, mic.MessageBackgroundColor );
            }   // foreach ( MessageInColor mic in amicRecoverable )
        }   // public void DefaultColorsFollowTheCurrentPairOfEachSeverity
    }   // public class ColorRuleTests
}   // namespace DLLServices2TestStand.Tests
