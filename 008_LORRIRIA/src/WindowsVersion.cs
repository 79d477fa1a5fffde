/*
 * Windows releases from 95 to Vista stored as a byte, with Unknown as 0 so an unset value reads
 * Unknown; each member carries a Description holding its display name.
 */
using System.ComponentModel;

namespace LORRIRIA
{
	public enum WindowsVersion : byte
	{
		[ Description("Unknown") ]
		Unknown,
		[ Description("Windows 95") ]
		Windows95,
		[ Description("Windows 98") ]
		Windows98,
		[ Description("Windows 98 Second Edition") ]
		Windows98SE,
		[ Description("Windows Me") ]
		WindowsMe,
		[ Description("Windows NT 3.51") ]
		WindowsNT351,
		[ Description("Windows NT 4.0") ]
		WindowsNT40,
		[ Description("Windows 2000") ]
		Windows2000,
		[ Description("Windows XP") ]
		WindowsXP,
		[ Description("Windows XP 64-bit") ]
		WindowsXP64,
		[ Description("Windows Vista") ]
		WindowsVista,
		[ Description("Windows Vista 64-bit") ]
		WindowsVista64
	}
}
