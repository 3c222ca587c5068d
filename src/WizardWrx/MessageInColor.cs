using System;

namespace WizardWrx.DLLServices2
{
    /// <summary>
    /// Writes a line in its own colors, then puts back the colors that the console had.
    /// </summary>
    public class MessageInColor
    {
        public MessageInColor( ConsoleColor pclrTextColor, ConsoleColor pclrBackgroundColor )
        {
            MessageForegroundColor = pclrTextColor;
            MessageBackgroundColor = pclrBackgroundColor;
        }   // public MessageInColor

        public ConsoleColor MessageForegroundColor { get; private set; }
        public ConsoleColor MessageBackgroundColor { get; private set; }

        public void WriteLine( string pstrFormat, params object [ ] parrFormatItems )
        {
            RGBWriteLine( MessageForegroundColor, MessageBackgroundColor, pstrFormat, parrFormatItems );
        }   // public void WriteLine

        public static void RGBWriteLine( ConsoleColor pclrTextColor, ConsoleColor pclrBackgroundColor,
            string pstrFormat, params object [ ] parrFormatItems )
        {
            ConsoleColor clrOldText = Console.ForegroundColor;
            ConsoleColor clrOldBackground = Console.BackgroundColor;
            Console.ForegroundColor = pclrTextColor;
            Console.BackgroundColor = pclrBackgroundColor;
            Console.WriteLine( pstrFormat, parrFormatItems );
            Console.ForegroundColor = clrOldText;
            Console.BackgroundColor = clrOldBackground;
        }   // public static void RGBWriteLine
    }   // public class MessageInColor
}   // namespace WizardWrx.DLLServices2
