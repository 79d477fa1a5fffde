using System;

namespace Serial.Tester
{
    /// <summary>
    /// Gives the display text of a received byte in the ASCII data format: a printable character
    /// stands for itself, a control character shows as its mnemonic in angle brackets (CR as
    /// "&lt;CR&gt;") and a byte above 0x7F as its hex value ("&lt;A5&gt;").
    /// </summary>
    public static class AsciiByteDecoder
    {
        private static readonly string[] ControlNames = {
            "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL",
            "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
            "DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB",
            "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US" };

        public static string Decode( byte value )
        {
            if( value < 0x20 ) return "<" + ControlNames[value] + ">";
            if( value == 0x7F ) return "<DEL>";
            if( value > 0x7F ) return string.Format( "<{0:X2}>", value );
            return ((char)value).ToString();
        }
    }
}
