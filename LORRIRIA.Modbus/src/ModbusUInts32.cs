/*
 * Adapters present two Modbus registers as one 32-bit value; the signed adapter reinterprets the
 * base's unsigned value by casting.
 */
using System;

namespace LORRIRIA.Modbus
	{
	class ModbusInt32DataAdapter : ModbusData32Adapter
		{
		public ModbusInt32DataAdapter (ModbusRegister register1 ,ModbusRegister register2) : base(register1,register2)
			{

			}
		protected override object GetValue()
			{
			// In an unchecked context the bits are kept, so 0xFFFFFFFF reads as -1.
			return (System.Int32)GetUInt32Value();
			}
		protected override void SetValue(object value)
			{
			// Values outside the Int32 range throw an OverflowException here.
			Int32 val = Convert.ToInt32 (value);
			// Casts back bit for bit, so -1 is stored as 4294967295.
			SetUInt32Value ((UInt32)val);
			}
		public override Type DataType
			{
			get { return typeof(System.Int32); }
			}

		}

	class ModbusUInt32DataAdapter : ModbusData32Adapter
		{
		public ModbusUInt32DataAdapter (ModbusRegister register1 ,ModbusRegister register2) : base(register1,register2)
			{

			}
		public override Type DataType
			{
			get { return typeof(System.UInt32); }
			}
		}
	}
