/*
 * Byte flags whose default value is No or Off.
 */
namespace LORRIRIA.LDV
{
    public enum YesNo : byte  { No, Yes };
    public enum OnOff : byte  { Off, On };
}
