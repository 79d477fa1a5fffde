/*
 * Holds the identity of one USB serial adapter port: its location, serial number, description, COM
 * port name, and vendor and product IDs, all fixed at construction.
 */
namespace FirmwareUpdate
{
	using System;
	using FTD2XX_NET;
	using Microsoft.Win32;

	public sealed class FTDIPortInfo
	{
		#region Accessors
			public string COMPortName
			{
				get; private set;
			}
			public uint LocationID
			{
				get; private set;
			}
			public string Description
			{
				get; private set;
			}
			public string SerialNumber
			{
				get; private set;
			}
			public ushort PID
			{
				get; private set;
			}
			public ushort VID
			{
				get; private set;
			}
		#endregion
		#region Constructors
			public FTDIPortInfo(uint locationID, string serialNumber, string description, string comPortName, ushort vid, ushort pid)
			{
				// The three strings must be non-null, while the numeric IDs may take any value.
				if(serialNumber == null) throw new ArgumentNullException();
				if(description == null) throw new ArgumentNullException();
				if(comPortName == null) throw new ArgumentNullException();

				LocationID = locationID;
				SerialNumber = serialNumber;
				Description = description;
				COMPortName = comPortName;
				VID = vid;
				PID = pid;
			}
		#endregion
		#region Methods
			public override string ToString()
			{
				// X4 pads to at least four hex digits, so a VID of 0x1A prints as 0x001A; serial
				// number, description and port name are left out of the text.
				return String.Format("FTDIPort: LocationID=0x{0:X4}, VID=0x{1:X4}, PID=0x{2:X4}", LocationID, VID, PID);
			}
		#endregion
	}
}
