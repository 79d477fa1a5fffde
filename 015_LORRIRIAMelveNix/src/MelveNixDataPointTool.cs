/*
 * Maps each Modbus register data type to the MelveNixDbType used for storage, widening Unsigned to
 * BigInt and sending plain and scaled floats to Real and IEEE floats to Float; any type not listed
 * falls back to None.
 */
using System;

using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix
{
	public static class MelveNixDataPointTool
	{
		public static MelveNixDbType GetMelveNixDbType(ModbusDataType modbusDataType)
		{
			switch (modbusDataType)
			{
			case ModbusDataType.Bit:
				return MelveNixDbType.Bit;

			case ModbusDataType.Byte:
				return MelveNixDbType.SmallInt;

			case ModbusDataType.Word:
				return MelveNixDbType.Integer;

			case ModbusDataType.Signed:
				return MelveNixDbType.Integer;

			case ModbusDataType.Unsigned:
				return MelveNixDbType.BigInt;

			case ModbusDataType.Float:
				return MelveNixDbType.Real;

			case ModbusDataType.Float_Scaled:
				return MelveNixDbType.Real;

			case ModbusDataType.Float_IEEE1:
				return MelveNixDbType.Float;

			case ModbusDataType.Float_IEEE2:
				return MelveNixDbType.Float;
			}

			return MelveNixDbType.None;
		}
	}
}
