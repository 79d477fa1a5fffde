/*
 * Data bits per serial character, each member valued at its bit count.
 */
namespace LORRIRIA.SerialPort
{
	public enum DataBits : byte
	{
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8
	}
}
