// Stand-in for FTDI's FTD2XX_NET, the managed wrapper of the D2XX driver for FTDI USB serial adapters,
// which is not on this machine. Only the members the tree calls (LORRIRIA.SerialPort, FirmwareUpdate) are
// here. No D2XX driver or USB device exists here, so the device list is empty, every Open fails with
// FT_DEVICE_NOT_FOUND and calls on an unopened device fail with FT_DEVICE_NOT_OPENED, as D2XX does.
using System;
using System.Threading;

namespace FTD2XX_NET
{
	public class FTDI
	{
		public enum FT_STATUS
		{
			FT_OK = 0,
			FT_INVALID_HANDLE,
			FT_DEVICE_NOT_FOUND,
			FT_DEVICE_NOT_OPENED,
			FT_IO_ERROR,
			FT_INSUFFICIENT_RESOURCES,
			FT_INVALID_PARAMETER,
			FT_INVALID_BAUD_RATE,
			FT_DEVICE_NOT_OPENED_FOR_ERASE,
			FT_DEVICE_NOT_OPENED_FOR_WRITE,
			FT_FAILED_TO_WRITE_DEVICE,
			FT_EEPROM_READ_FAILED,
			FT_EEPROM_WRITE_FAILED,
			FT_EEPROM_ERASE_FAILED,
			FT_EEPROM_NOT_PRESENT,
			FT_EEPROM_NOT_PROGRAMMED,
			FT_INVALID_ARGS,
			FT_OTHER_ERROR
		}

		public class FT_DATA_BITS { public const byte FT_BITS_7 = 7; public const byte FT_BITS_8 = 8; }
		public class FT_STOP_BITS { public const byte FT_STOP_BITS_1 = 0; public const byte FT_STOP_BITS_2 = 2; }
		public class FT_PARITY
		{
			public const byte FT_PARITY_NONE = 0, FT_PARITY_ODD = 1, FT_PARITY_EVEN = 2, FT_PARITY_MARK = 3, FT_PARITY_SPACE = 4;
		}
		public class FT_FLOW_CONTROL { public const ushort FT_FLOW_NONE = 0x0000; public const ushort FT_FLOW_RTS_CTS = 0x0100; public const ushort FT_FLOW_XON_XOFF = 0x0400; }
		public class FT_MODEM_STATUS { public const byte FT_CTS = 0x10, FT_DSR = 0x20, FT_RI = 0x40, FT_DCD = 0x80; }
		public class FT_LINE_STATUS { public const byte FT_OE = 0x02, FT_PE = 0x04, FT_FE = 0x08, FT_BI = 0x10; }
		public class FT_EVENTS { public const uint FT_EVENT_RXCHAR = 0x01, FT_EVENT_MODEM_STATUS = 0x02, FT_EVENT_LINE_STATUS = 0x04; }

		public class FT_DEVICE_INFO_NODE
		{
			public uint LocId;
			public string SerialNumber;
			public string Description;
		}

		/// <summary>
		/// IsOpen is fixed at false here, while the library reports whether an Open call succeeded;
		/// as every Open in this stub fails, the two agree.
		/// </summary>
		public bool IsOpen { get { return false; } }

		public FT_STATUS GetNumberOfDevices(ref uint devcount) { devcount = 0; return FT_STATUS.FT_OK; }
		/// <summary>
		/// The passed array is left as it is; the library fills one entry per attached device, and
		/// this stub reports none.
		/// </summary>
		public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist) { return FT_STATUS.FT_OK; }

		public FT_STATUS OpenByLocation(uint location) { return FT_STATUS.FT_DEVICE_NOT_FOUND; }
		public FT_STATUS OpenBySerialNumber(string serialnumber) { return FT_STATUS.FT_DEVICE_NOT_FOUND; }
		public FT_STATUS OpenByDescription(string description) { return FT_STATUS.FT_DEVICE_NOT_FOUND; }
		public FT_STATUS Close() { return FT_STATUS.FT_OK; }
		public FT_STATUS ResetPort() { return FT_STATUS.FT_DEVICE_NOT_OPENED; }

		public FT_STATUS GetCOMPort(out string comPortName) { comPortName = string.Empty; return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS GetDeviceID(ref uint deviceID) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS GetLineStatus(ref byte lineStatus) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS GetModemStatus(ref byte modemStatus) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS GetEventType(ref uint eventType) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS GetRxBytesAvailable(ref uint rxQueue) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }

		public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead) { numBytesRead = 0; return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten) { numBytesWritten = 0; return FT_STATUS.FT_DEVICE_NOT_OPENED; }

		public FT_STATUS SetBaudRate(uint baudRate) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS SetDataCharacteristics(byte dataBits, byte stopBits, byte parity) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS SetFlowControl(ushort flowControl, byte xon, byte xoff) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS SetTimeouts(uint readTimeout, uint writeTimeout) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		/// <summary>
		/// The wait handle is never signalled by this stub, whereas the library signals it when a
		/// masked event occurs on an open device.
		/// </summary>
		public FT_STATUS SetEventNotification(uint eventMask, EventWaitHandle eventHandle) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS SetDTR(bool enable) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
		public FT_STATUS SetRTS(bool enable) { return FT_STATUS.FT_DEVICE_NOT_OPENED; }
	}
}
