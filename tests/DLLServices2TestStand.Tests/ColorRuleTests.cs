/*
 * Checks the color rules against a captured console. The constructor swaps standard output and
 * standard error for string writers and sets Gray on Black. Dispose puts the writers back. The
 * tests cover the three branches of ReportException, saving and restoring the static fatal pair,
 * MessageInColor.WriteLine putting back the console's colors, and both default-color factories.
 * The tests share the static colors of ErrorMessagesInColor and do not reset them, so an expected
 * value that must not depend on an earlier test reads the statics instead of naming a color.
 */
using System;
using System.IO;
using WizardWrx.DLLServices2;
using Xunit;

namespace DLLServices2TestStand.Tests
{
    /// <summary>
    /// Every test that changes the static colors or the console stays in this class, so that
    /// none of them race. Each test starts in Gray on Black, its output caught.
    /// </summary>
    public class ColorRuleTests : IDisposable
    {
        /// <summary>
        /// The real writers are kept before the constructor replaces them. xUnit builds a new
        /// instance for each test, so each test gets fresh, empty StringWriters.
        /// </summary>
        private readonly TextWriter _twOut = Console.Out;
        private readonly TextWriter _twError = Console.Error;
        private readonly StringWriter _swOut = new StringWriter( );
        private readonly StringWriter _swError = new StringWriter( );

        public ColorRuleTests( )
        {
            Console.SetOut( _swOut );
            Console.SetError( _swError );
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.BackgroundColor = ConsoleColor.Black;
        }   // public ColorRuleTests

        public void Dispose( )
        {
            Console.SetOut( _twOut );
            Console.SetError( _twError );
        }   // public void Dispose

        [Fact]
        public void ReportExceptionFollowsItsOptions( )
        {
            ExceptionLogger exl = new ExceptionLogger( );
            // With no option flags the report goes to standard error. The "{0}" in the message
            // survives because the message is passed as a format argument, not as part of the
            // template.
            exl.ReportException( new InvalidOperationException( "plain {0}" ), "First" );
            Assert.Equal( "An exception of type System.InvalidOperationException arose in method First: plain {0}",
                _swError.ToString( ).TrimEnd( ) );
            // Nothing may reach standard output on this path.
            Assert.Equal( "", _swOut.ToString( ) );

            // On the console without RestoreColors, the console keeps the fatal colors.
            exl.OptionFlags = ExceptionLogger.OutputOptions.DirectConsoleOut;
            exl.ReportException( new Exception( "kept" ), "Second" );
            Assert.Contains( "arose in method Second: kept", _swOut.ToString( ) );
            // The expected pair is read from the statics because another test in this class may
            // already have changed them from Yellow on Black.
            Assert.Equal( ErrorMessagesInColor.FatalExceptionTextColor, Console.ForegroundColor );
            Assert.Equal( ErrorMessagesInColor.FatalExceptionBackgroundColor, Console.BackgroundColor );

            // With RestoreColors, the colors from before the report come back.
            exl.OptionFlags |= ExceptionLogger.OutputOptions.RestoreColors;
            // Gray on Black is set again because the previous step left the fatal pair on the
            // console. No test sets the fatal pair to Gray on Black, so these two asserts show
            // that a restore really happened.
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.BackgroundColor = ConsoleColor.Black;
            exl.ReportException( new Exception( "restored" ), "Third" );
            Assert.Contains( "arose in method Third: restored", _swOut.ToString( ) );
            Assert.Equal( ConsoleColor.Gray, Console.ForegroundColor );
            Assert.Equal( ConsoleColor.Black, Console.BackgroundColor );
        }   // public void ReportExceptionFollowsItsOptions

        [Fact]
        public void RestoreSavedColorsPutsBackTheSavedFatalPair( )
        {
            ExceptionLogger exl = new ExceptionLogger( );
            // The saved pair comes from the statics, not from the console. Cyan on DarkRed is
            // saved, overwritten with Red on White, and then restored, so the asserts expect Cyan
            // on DarkRed.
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
            // The format items pass through to Console.WriteLine, so "{0} on {1}" with "A" and "B"
            // prints "A on B". Afterwards the console must be back to the Gray on Black set by the
            // constructor.
            new MessageInColor( ConsoleColor.White, ConsoleColor.DarkGray ).WriteLine( "{0} on {1}", "A", "B" );
            Assert.Equal( "A on B", _swOut.ToString( ).TrimEnd( ) );
            Assert.Equal( ConsoleColor.Gray, Console.ForegroundColor );
            Assert.Equal( ConsoleColor.Black, Console.BackgroundColor );
        }   // public void WriteLinePutsBackTheConsoleColors

        [Fact]
        public void DefaultColorsFollowTheCurrentPairOfEachSeverity( )
        {
            ErrorMessagesInColor.FatalExceptionTextColor = ConsoleColor.Green;
            ErrorMessagesInColor.FatalExceptionBackgroundColor = ConsoleColor.DarkCyan;
            ErrorMessagesInColor.RecoverableExceptionTextColor = ConsoleColor.Magenta;
            ErrorMessagesInColor.RecoverableExceptionBackgroundColor = ConsoleColor.DarkYellow;

            // Enum.GetValues yields both severities, so both branches of
            // GetDefaultErrorMessageColors run.
            foreach ( ErrorMessagesInColor.ErrorSeverity enmSeverity in Enum.GetValues<ErrorMessagesInColor.ErrorSeverity>( ) )
            {
                bool fFatal = enmSeverity == ErrorMessagesInColor.ErrorSeverity.Fatal;
                // Both factories must agree. GetDefaultMessageColors copies the pair from an
                // ErrorMessagesInColor into a plain MessageInColor.
                foreach ( MessageInColor mic in new [ ] { ErrorMessagesInColor.GetDefaultErrorMessageColors( enmSeverity ),
                    ErrorMessagesInColor.GetDefaultMessageColors( enmSeverity ) } )
                {
                    Assert.Equal( fFatal ? ConsoleColor.Green : ConsoleColor.Magenta, mic.MessageForegroundColor );
                    Assert.Equal( fFatal ? ConsoleColor.DarkCyan : ConsoleColor.DarkYellow, mic.MessageBackgroundColor );
                }   // foreach ( MessageInColor mic ...
            }   // foreach ( ErrorMessagesInColor.ErrorSeverity enmSeverity ...
        }   // public void DefaultColorsFollowTheCurrentPairOfEachSeverity
    }   // public class ColorRuleTests
}   // namespace DLLServices2TestStand.Tests
