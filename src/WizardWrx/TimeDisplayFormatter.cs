using System;

namespace WizardWrx.DLLServices2
{
    /// <summary>
    /// Shows a time, local or UTC alike, in one fixed format with milliseconds.
    /// </summary>
    public class TimeDisplayFormatter
    {
        const string TIME_FORMAT = "yyyy/MM/dd HH:mm:ss.fff";

        public string FormatThisTime( DateTime pdtmTime )
        {
            return pdtmTime.ToString( TIME_FORMAT );
        }   // public string FormatThisTime
    }   // public class TimeDisplayFormatter
}   // namespace WizardWrx.DLLServices2
