/*
 * Runs the built program through the dotnet host with its input and output redirected. The test
 * checks the exit code and the lines that each step writes: version, assembly path, subsystem,
 * colored messages, default and changed color pairs, two exception reports and the running time.
 */
using System.Diagnostics;
using WizardWrx.DLLServices2;
using Xunit;

namespace DLLServices2TestStand.Tests
{
    public class EndToEndTests
    {
        [Fact]
        public void RunsEveryStepAndExitsZero( )
        {   // Run the built program as a user would, with an Enter for each pause and the exit.
            // The path of the assembly that holds StateManager is both the program that is run and
            // the expected "Absolute assembly name".
            string strDll = typeof( StateManager ).Assembly.Location;
            ProcessStartInfo psi = new ProcessStartInfo( "dotnet" )
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            psi.ArgumentList.Add( strDll );

            using ( Process proc = Process.Start( psi ) )
            {
                proc.StandardInput.Write( "\n\n\n\n\n" );
                // Closing the input ends the stream, so a read past the five lines gets end of
                // input instead of waiting forever.
                proc.StandardInput.Close( );
                // All output is read before WaitForExit, so the child never blocks on a full
                // output pipe while the test waits for it to exit.
                string strOutput = proc.StandardOutput.ReadToEnd( );
                proc.WaitForExit( );

                Assert.Equal( 0, proc.ExitCode );
                Assert.Contains( "DLLServices2TestStand, version 1.0.0.0", strOutput );
                Assert.Contains( "Absolute assembly name: " + strDll, strOutput );
                // The number and name come from the Subsystem field of the PE header. 3 is
                // WindowsCui in System.Reflection.PortableExecutable.Subsystem.
                Assert.Contains( "Assembly subsystem: 3 (WindowsCui)", strOutput );
                Assert.Contains( "This message is written in White on DarkGray.", strOutput );

                // Each of the three ways of reading the colors must show the default pairs and the
                // changed pairs Red on White and Yellow on DarkMagenta.
                foreach ( string strHow in new [ ] { "the static properties", "GetDefaultErrorMessageColors", "GetDefaultMessageColors" } )
                {
                    Assert.Contains( "Default fatal exception colors, from " + strHow + ": Yellow on Black", strOutput );
                    Assert.Contains( "Default recoverable exception colors, from " + strHow + ": White on DarkBlue", strOutput );
                    Assert.Contains( "Default fatal exception colors, from " + strHow + ": Red on White", strOutput );
                    Assert.Contains( "Default recoverable exception colors, from " + strHow + ": Yellow on DarkMagenta", strOutput );
                }   // foreach ( string strHow ...

                Assert.Contains( "Test exception 1:", strOutput );
                // Standard error is not redirected, so these reports must have reached standard
                // output. ReportException writes there only when DirectConsoleOut is set.
                Assert.Contains( "An exception of type System.Exception arose in method Main: This is test exception 1.", strOutput );
                Assert.Contains( "Test exception 2:", strOutput );
                Assert.Contains( "An exception of type System.Exception arose in method Main: This is test exception 2.", strOutput );
                // The uptime format d.hh:mm:ss.fff begins "0.00:00:" only while the run has lasted
                // under a minute.
                Assert.Contains( "DLLServices2TestStand done, running time 0.00:00:", strOutput );
            }   // using ( Process proc ...
        }   // public void RunsEveryStepAndExitsZero
    }   // public class EndToEndTests
}   // namespace DLLServices2TestStand.Tests
