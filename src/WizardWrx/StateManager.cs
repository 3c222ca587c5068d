using System;
using System.IO;
using System.Reflection;
using System.Reflection.PortableExecutable;

namespace WizardWrx.DLLServices2
{
    /// <summary>
    /// The one state of the application: when it started, its root assembly, its exception
    /// logger, its return code and its table of error messages.
    /// </summary>
    public class StateManager
    {
        // The root assembly comes first: the instance's initializers read it.
        static private readonly Assembly s_asmRoot = Assembly.GetEntryAssembly( );
        static private readonly StateManager s_smTheInstance = new StateManager( );

        private string [ ] _astrErrorMessages;
        private readonly Lazy<int> _intSubsystemID = new Lazy<int>( ReadSubsystemID );

        private StateManager( )
        {   // Both start-up times are the same instant.
            AppStartupTimeUtc = DateTime.UtcNow;
            AppStartupTimeLocal = AppStartupTimeUtc.ToLocalTime( );
        }   // private StateManager

        public static StateManager GetTheSingleInstance( )
        {
            return s_smTheInstance;
        }   // public static StateManager GetTheSingleInstance

        public DateTime AppStartupTimeUtc { get; private set; }
        public DateTime AppStartupTimeLocal { get; private set; }
        public int AppReturnCode { get; set; }
        public ExceptionLogger AppExceptionLogger { get; } = new ExceptionLogger( );
        public TimeDisplayFormatter ConsoleMessageTimeFormat { get; } = new TimeDisplayFormatter( );
        public My AppRootAssembly { get; } = new My( s_asmRoot );

        public string AppRootAssemblyFileBaseName
        {
            get { return Path.GetFileNameWithoutExtension( GetAssemblyFQFN( ) ); }
        }   // public string AppRootAssemblyFileBaseName

        /// <summary>
        /// The Subsystem field of the PE header of the root assembly's file.
        /// </summary>
        public int AppSubsystemID
        {
            get { return _intSubsystemID.Value; }
        }   // public int AppSubsystemID

        static private int ReadSubsystemID( )
        {   // The file is read once, when the ID is first asked for.
            using ( PEReader peReader = new PEReader( File.OpenRead( s_asmRoot.Location ) ) )
                return ( int ) peReader.PEHeaders.PEHeader.Subsystem;
        }   // static private int ReadSubsystemID

        public string GetAppSubsystemString( )
        {
            return ( ( Subsystem ) AppSubsystemID ).ToString( );
        }   // public string GetAppSubsystemString

        public string GetAssemblyFQFN( )
        {
            return s_asmRoot.Location;
        }   // public string GetAssemblyFQFN

        /// <summary>
        /// Keeps the table of error messages; the index of each message is its return code.
        /// </summary>
        public void LoadErrorMessageTable( string [ ] pastrErrorMessages )
        {
            _astrErrorMessages = pastrErrorMessages;
        }   // public void LoadErrorMessageTable
    }   // public class StateManager
}   // namespace WizardWrx.DLLServices2
