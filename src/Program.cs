using System;
using System.Reflection;
using System.ComponentModel;

using WizardWrx;
using WizardWrx.DLLServices2;

namespace DLLServices2TestStand
{
  /// <summary>
  /// Each step waits for Enter before it runs, so the order of the steps is also the order of the
  /// screenshots.
  /// </summary>
  class Program
  {   // This program exercises the methods that produce the standard,
      // colorized error message format.
   const int ERR_RUNTIME = 1;

      /// <summary>
      /// The position of each message matches the return code it describes: index 0 is success and
      /// index 1 is ERR_RUNTIME, so adding a code means adding its message at that same index.
      /// </summary>
      static private readonly string[] s_astrErrorMessages =
      {
       Properties.Resources.ERRMSG_SUCCESS,   // 0
       Properties.Resources.ERRMSG_RUNTIME    // 1
      };
      // The application state manager.
      static private StateManager s_smTheApp = StateManager.GetTheSingleInstance();

      static void Main( string[] args )
      {   // Load the table of error messages.
       // This table must be loaded before any report is made, so that return codes can be paired
       // with their messages.
       s_smTheApp.LoadErrorMessageTable( s_astrErrorMessages );
          // Set a command line error output flag.
       s_smTheApp.AppExceptionLogger.OptionFlags |= ExceptionLogger.OutputOptions.DirectConsoleOut;

       // The same formatter is used for both the local and the UTC startup time, so the two are
       // shown alike.
       TimeDisplayFormatter tdfLocalTime = s_smTheApp.ConsoleMessageTimeFormat;
       My myRootAssemblyInfo = s_smTheApp.AppRootAssembly;

       try
       {   // Begin execution.
           Console.WriteLine( Properties.Resources.BOJ_MSG_TPL,
               s_smTheApp.AppRootAssemblyFileBaseName,
               myRootAssemblyInfo.VersionString,
               tdfLocalTime.FormatThisTime( s_smTheApp.AppStartupTimeLocal ),
               tdfLocalTime.FormatThisTime( s_smTheApp.AppStartupTimeUtc ),
               Environment.NewLine );
           Console.WriteLine( Properties.Resources.MSG_ABSOLUTE_ASSEMBLYNAME,
               s_smTheApp.GetAssemblyFQFN( ) );
           Console.WriteLine( Properties.Resources.MSG_ASSEMBLY_SUBSYSTEM,
               s_smTheApp.AppSubsystemID, s_smTheApp.GetAppSubsystemString( ), Environment.NewLine );

           MessageInColor mic = new MessageInColor( ConsoleColor.White, ConsoleColor.DarkGray );
           mic.WriteLine( Properties.Resources.COLOR_MESSAGE_TEXT, 
               mic.MessageForegroundColor, mic.MessageBackgroundColor, Environment.NewLine );
  // ***********************************************************
  // Show the exception and recoverable exception message colors as they stand by default.
  // ***********************************************************
           PauseForPictures();

           ShowCurrentDefaultErrorMessageColors();

           PauseForPictures();

  // ***********************************************************
  // Generate exception messages before and after changing the default colors.
  // ***********************************************************
           s_smTheApp.AppExceptionLogger.SaveCurrentColors();
           // Because this flag is OR'd into the options after SaveCurrentColors, the logger is
           // asked to restore console colours after each report that follows it.
           s_smTheApp.AppExceptionLogger.OptionFlags |= ExceptionLogger.OutputOptions.RestoreColors;

           // The counter is raised once before each test exception, which numbers the label and
           // message of each case 1 and then 2.
           int siTestExceptionCount = 0;
           try
           {   // Generate an exception message in colors from the
               // default palette.
               Console.WriteLine( Properties.Resources.TEST_EXCEPTION_LABEL,
                    ++siTestExceptionCount, Environment.NewLine );
               string strExceptionMessage = String.Format(
                   Properties.Resources.TEST_EXCEPTION_MESSAGE, siTestExceptionCount );
               throw new Exception( strExceptionMessage );
           }
           catch ( Exception ex )
           {   // Two arguments; the first is the exception instance, the second is
               // the method or function name in which the exception occurred.
               s_smTheApp.AppExceptionLogger.ReportException( ex,
                   MethodInfo.GetCurrentMethod( ).Name );
           }
           PauseForPictures();

           ChangeDefaultErrorMessageColors();

           ShowCurrentDefaultErrorMessageColors();

           PauseForPictures();

           // Both test exceptions pass through the same handler, so this restore is the only
           // reason the second report looks different from the changed scheme shown just before
           // it.
           s_smTheApp.AppExceptionLogger.RestoreSavedColors();

           try
           {   // Generate another exception message after restoring the saved colors.
               Console.WriteLine( Properties.Resources.TEST_EXCEPTION_LABEL,
                    ++siTestExceptionCount, Environment.NewLine );
               string strExceptionMessage = String.Format(
                   Properties.Resources.TEST_EXCEPTION_MESSAGE, siTestExceptionCount );
               throw new Exception( strExceptionMessage );
           }
           catch ( Exception ex )
           {   // Two arguments; the first is the exception instance, the second is the
               // method or function name in which the exception occurred.
               s_smTheApp.AppExceptionLogger.ReportException( ex, MethodInfo.GetCurrentMethod( ).Name );
           }
       }
       catch ( Exception ex )
       {
           s_smTheApp.AppExceptionLogger.ReportException( ex, MethodInfo.GetCurrentMethod( ).Name );
           s_smTheApp.AppReturnCode = ERR_RUNTIME;
       }

       Console.WriteLine( Properties.Resources.EOJ_MSG_TPL,
           s_smTheApp.AppRootAssemblyFileBaseName, myRootAssemblyInfo.UpTimeDispDHmst, Environment.NewLine );
       // This waits for Enter so the closing message and uptime stay in view before the process
       // exits.
       Console.ReadLine( );
       // The process ends with the return code: 0, or ERR_RUNTIME when the outer catch set it.
       Environment.Exit( s_smTheApp.AppReturnCode );
      }   // static void Main
         static private void ChangeDefaultErrorMessageColors( )
         {
             // These static properties change the colours used by later reports, until
             // RestoreSavedColors puts back the pair that was saved.
             ErrorMessagesInColor.FatalExceptionTextColor = ConsoleColor.Red;
             ErrorMessagesInColor.FatalExceptionBackgroundColor = ConsoleColor.White;
             ErrorMessagesInColor.RecoverableExceptionTextColor = ConsoleColor.Yellow;
             ErrorMessagesInColor.RecoverableExceptionBackgroundColor = ConsoleColor.DarkMagenta;
         }   // static private void ChangeDefaultErrorMessageColors( )

         static private void PauseForPictures( )
         {   // Prepare for photo op ...
             Console.Write( Properties.Resources.MSG_PHOTO_OP );
             Console.ReadLine( );
             // The screen is cleared after each pause, so every screenshot holds only the output
             // of the step that follows it.
             Console.Clear( );
         }   // static private void PauseForPictures( )

         static private void ShowCurrentDefaultErrorMessageColors( )
         {   // Generate a sample set of exception message using their current default colors.
             // The colour properties are read at the moment of the call, so after
             // ChangeDefaultErrorMessageColors these lines show the new values rather than the
             // originals.
             ShowDefaultErrorMessageColors( ErrorMessagesInColor.FatalExceptionTextColor, 
                 ErrorMessagesInColor.FatalExceptionBackgroundColor, ErrorMessagesInColor.ErrorSeverity.Fatal );
             ShowDefaultErrorMessageColors( ErrorMessagesInColor.RecoverableExceptionTextColor, 
                 ErrorMessagesInColor.RecoverableExceptionBackgroundColor, ErrorMessagesInColor.ErrorSeverity.Recoverable );
         }   // static private void ShowCurrentDefaultErrorMessageColors( )

         static private void ShowDefaultErrorMessageColors( ConsoleColor pclrFG, ConsoleColor pclrBG,
             ErrorMessagesInColor.ErrorSeverity penmSeverity )
         {   // Show interesting default color sets, by proxy.  First shape the 
             // severity string.
             string strMessageSeverity;
             switch ( penmSeverity )
             {
                 case ErrorMessagesInColor.ErrorSeverity.Fatal:

                     strMessageSeverity = Properties.Resources.EXCEPTION_IS_FATAL;
                     break;

                 case ErrorMessagesInColor.ErrorSeverity.Recoverable:

                     strMessageSeverity = Properties.Resources.EXCEPTION_IS_RECOVERABLE;
                     break;

                 default:                 // Developer oversight ...

                     // Any ErrorSeverity besides Fatal and Recoverable ends up here; the outer
                     // catch in Main reports it and sets ERR_RUNTIME.
                     throw new InvalidEnumArgumentException( "penmSeverity", ( int )penmSeverity,
                         typeof( ErrorMessagesInColor.ErrorSeverity ) );
             }   // switch ( penmSeverity )

             // A foreground that equals its background would write unreadable text, so that pair
             // takes the plain Console.WriteLine branch instead.
             if ( pclrFG != pclrBG )
             {   // Show how to pass color request values and then how to use the custom color
                 // properties of the advertised exception classes ...
                 MessageInColor.RGBWriteLine( pclrFG, pclrBG,
                     Properties.Resources.DEFAULT_EXCEPTION_COLORS_MESSAGE,
                     strMessageSeverity,
                     Properties.Resources.DEFAULT_EXCEPTION_COLORS_PROPERTIES,
                     pclrFG.ToString( ), pclrBG.ToString( ), Environment.NewLine );

                 // This shows a second way of getting the same default pair: through an instance
                 // for the severity, rather than through the static properties.
                 ErrorMessagesInColor emc_dec = ErrorMessagesInColor.GetDefaultErrorMessageColors( penmSeverity );

                 MessageInColor.RGBWriteLine( pclrFG, pclrBG,
                     Properties.Resources.DEFAULT_EXCEPTION_COLORS_MESSAGE,
                     strMessageSeverity,
                     Properties.Resources.DEFAULT_EXCEPTION_COLORS_METHOD_1,
                     emc_dec.MessageForegroundColor.ToString( ),
                     emc_dec.MessageBackgroundColor.ToString( ), Environment.NewLine );

                 // A third way: the same pair, as a plain MessageInColor.
                 MessageInColor mic_dmc = ErrorMessagesInColor.GetDefaultMessageColors( penmSeverity );

                 MessageInColor.RGBWriteLine( pclrFG, pclrBG,
                     Properties.Resources.DEFAULT_EXCEPTION_COLORS_MESSAGE,
                     strMessageSeverity,
                     Properties.Resources.DEFAULT_EXCEPTION_COLORS_METHOD_2,
                     mic_dmc.MessageForegroundColor.ToString( ),
                     mic_dmc.MessageBackgroundColor.ToString( ), Environment.NewLine );
             }
             else
             {   // If the colors are the same, then the content of pclrFG and pclrBG is ignored, so
                 // there is no point in repeating those calls at once.
                 Console.WriteLine( Properties.Resources.DEFAULT_EXCEPTION_COLORS_MESSAGE,
                     strMessageSeverity,
                     Properties.Resources.DEFAULT_EXCEPTION_COLORS_PROPERTIES,
                     pclrFG.ToString( ), pclrBG.ToString( ), Environment.NewLine );
             }
         }   // static private void ShowDefaultErrorMessageColors( )
   }   // class Program
}   // namespace DLLServices2TestStand
