/*
 * Implements the MelveNix library for the PELTARIA product family. For a given product ID and
 * firmware version it builds data point lists, a Modbus data channel, a device explorer, and
 * master and member forms. CreateDataChannel builds a DataPointInfoList, declares the address
 * ranges the channel covers, registers each point by its Modbus data type, then locks the channel.
 * The UI factories also pass this library instance to what they create.
 */
using System;
using System.Windows.Forms;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.PELTARIA
{
	internal class Library : MelveNixLibrary
	{
		public Library()
			: base(MelveNixProductFamily.PELTARIA)
		{
		}

		public override MelveNixDataChannel CreateDataChannel(MelveNixProductID productID, string firmwareVersion)
		{
            MelveNixDataPointInfoList dataPointList;
			MelveNixDataChannel dataChannel;

			dataPointList = new DataPointInfoList(productID, firmwareVersion);

			dataChannel = new MelveNixDataChannel(productID, firmwareVersion, dataPointList);
			// Each range below spans at most 32 addresses, which matches this limit; for example,
			// 30016 through 30047 inclusive is exactly 32 registers.
			dataChannel.MaxRegistersPerRange = 32;
			// The third argument matches the count in each trailing comment; for example, 30 for
			// Unit Status and 60 for Individual Time On.
			dataChannel.AddAddressRange(40001, 40017, 2, 2);  // 2 Dual Level Settings				
            dataChannel.AddAddressRange(30001, 30015, 2, 3);  // 2 Dual Level Settings
            dataChannel.AddAddressRange(30016, 30047, 2, 1);  // 2 Combustion Status			
			dataChannel.AddAddressRange(30048, 30079, 30, 16);  // 30 Unit Status
            dataChannel.AddAddressRange(30080, 30095, 5, 8);  // 5 System Setting Bitmaps
            dataChannel.AddAddressRange(30096, 30111, 5, 16);  // 5 Net Configuration
            dataChannel.AddAddressRange(30112, 30127, 5, 16);  // 5 net Optimization Settings
            dataChannel.AddAddressRange(30128, 30159, 30, 16);  // 30 System Sensors
            dataChannel.AddAddressRange(30160, 30175, 5, 8);  // 5 System Info #1
            dataChannel.AddAddressRange(30176, 30191, 60, 4);  // 60 Individual Time On
            dataChannel.AddAddressRange(30192, 30207, 60, 4);  // 60 Individual on/off cycles

			// Only Bit needs a bit index, only the 32-bit types need a high address, and only the
			// Float16 types need a multiplier.
			foreach (MelveNixDataPointInfo dataPoint in dataPointList)
			{
				switch (dataPoint.ModbusDataType)
				{
					case ModbusDataType.Bit:
						dataChannel.AddBit(dataPoint.Name, dataPoint.LowAddress, dataPoint.Bit, dataPoint.Units);
						break;
					case ModbusDataType.Int16:
						dataChannel.AddInt16(dataPoint.Name, dataPoint.LowAddress, dataPoint.Units);
						break;
					case ModbusDataType.UInt16:
						dataChannel.AddUInt16(dataPoint.Name, dataPoint.LowAddress, dataPoint.Units);
						break;
					case ModbusDataType.Int32:
						dataChannel.AddInt32(dataPoint.Name, dataPoint.LowAddress, dataPoint.HighAddress, dataPoint.Units);
						break;
					case ModbusDataType.UInt32:
						dataChannel.AddUInt32(dataPoint.Name, dataPoint.LowAddress, dataPoint.HighAddress, dataPoint.Units);
						break;
					case ModbusDataType.Float16:
						dataChannel.AddFloat16(dataPoint.Name, dataPoint.LowAddress, dataPoint.Multiplier, dataPoint.Units);
						break;
					case ModbusDataType.UFloat16:
						dataChannel.AddUFloat16(dataPoint.Name, dataPoint.LowAddress, dataPoint.Multiplier, dataPoint.Units);
						break;
					default:
						// Any other data type aborts the whole build before Lock, so no partial
						// channel is returned.
						throw new Exception(String.Format("Unsupported DataChannel Type: {0}", dataPoint.ModbusDataType.ToString()));
				}
			}

			// Lock runs only after every data point and range has been added, and it is tagged
			// with this library's full type name.
			dataChannel.Lock(this.GetType().FullName);

			return dataChannel;
		}

		/// <summary>
		/// Each call builds a new list, separate from the one built inside CreateDataChannel.
		/// </summary>
		public override MelveNixDataPointInfoList CreateDataPointList(MelveNixProductID productID, string firmwareVersion)
		{
            return new DataPointInfoList(productID, firmwareVersion);
		}

		public override void Close()
		{
			base.Close();
		}

		public override IMelveNixDeviceExplorer CreateDeviceExplorer(
			MelveNixProductID productID,
			string firmwareVersion)
		{
			return new DeviceExplorer(this, productID, firmwareVersion);
		}

		public override IMelveNixForm CreateMasterForm(MelveNixProductID productID, string firmwareVersion)
		{
			return new MasterForm(this, productID, firmwareVersion);
		}

		/// <summary>
		/// Callers get null when Boilers.IsMember rejects the member number, so they must handle
		/// the null case.
		/// </summary>
		public override IMelveNixForm CreateMemberForm(byte member, MelveNixProductID productID, string firmwareVersion)
		{
			if (Boilers.IsMember(member))
				return new MemberForm(this, member, productID, firmwareVersion);

			return null;
		}
	}
}
