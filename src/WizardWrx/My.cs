using System;
using System.Diagnostics;
using System.Reflection;

namespace WizardWrx.DLLServices2
{
    /// <summary>
    /// Facts about one assembly and the process that runs it.
    /// </summary>
    public class My
    {
        private readonly Assembly _asm;

        public My( Assembly pasm )
        {
            _asm = pasm;
        }   // public My

        public string VersionString
        {
            get { return _asm.GetName( ).Version.ToString( ); }
        }   // public string VersionString

        /// <summary>
        /// How long the process has run, as days.hours:minutes:seconds.milliseconds.
        /// </summary>
        public string UpTimeDispDHmst
        {
            get { return ( DateTime.Now - Process.GetCurrentProcess( ).StartTime ).ToString( @"d\.hh\:mm\:ss\.fff" ); }
        }   // public string UpTimeDispDHmst
    }   // public class My
}   // namespace WizardWrx.DLLServices2
