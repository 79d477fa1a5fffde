/*
 * Maps a Modbus register type to the database column type used to store it, and returns None for
 * any type not listed.
 */
using System;

using LORRIRIA.Modbus;


namespace LORRIRIA.MelveNix
{


	public static class MelveNixDataPointTool
	{


		public static MelveNixDbType GetMelveNixDbType(ModbusDataType modbusDataType)
		{

			switch(modbusDataType)
			{
			case ModbusDataType.Bit:
				return MelveNixDbType.Bit;

			case ModbusDataType.Int16:
				return MelveNixDbType.SmallInt;

			case ModbusDataType.UInt16:
				// UInt16 goes to Integer, not SmallInt, because values above 32767 would not fit a
				// signed 16-bit column; UInt32 goes to BigInt for the same reason.
				return MelveNixDbType.Integer;

			case ModbusDataType.Int32:
				return MelveNixDbType.Integer;

			case ModbusDataType.UInt32:
				return MelveNixDbType.BigInt;

			case ModbusDataType.Float16:
				return MelveNixDbType.Real;

			case ModbusDataType.Float32:
				return MelveNixDbType.Real;

			} // switch

			return MelveNixDbType.None;

		} // GetMelveNixDbType(modbusDataType)


	}


}
