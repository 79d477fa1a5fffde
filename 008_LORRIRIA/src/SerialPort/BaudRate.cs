/*
 * Serial line speeds whose numeric value equals the rate in bits per second, each with a
 * Description holding the same figure as text.
 */
using System.ComponentModel;

namespace LORRIRIA.SerialPort
{
	public enum BaudRate
	{
		/// <summary>
		/// Values are explicit, so casting to int gives the rate directly, for example Baud_9600
		/// gives 9600.
		/// </summary>
		[ Description( "110" ) ] Baud_110 = 110,
		[ Description( "300" ) ] Baud_300 = 300,
		[ Description( "600" ) ] Baud_600 = 600,
		[ Description( "1200" ) ] Baud_1200 = 1200,
		[ Description( "2400" ) ] Baud_2400 = 2400,
		[ Description( "4800" ) ] Baud_4800 = 4800,
		[ Description( "9600" ) ] Baud_9600 = 9600,
		[ Description( "14400" ) ] Baud_14400 = 14400,
		[ Description( "19200" ) ] Baud_19200 = 19200,
		[ Description( "38400" ) ] Baud_38400 = 38400,
		[ Description( "56000" ) ] Baud_56000 = 56000,
		[ Description( "57600" ) ] Baud_57600 = 57600,
		[ Description( "115200" ) ] Baud_115200 = 115200,
		[ Description( "128000" ) ] Baud_128000 = 128000,
		[ Description( "256000" ) ] Baud_256000 = 256000,
	}
}
