using System;
using System.Runtime.InteropServices;

namespace LORRIRIA
{
	/// <summary>
	/// Four bytes seen as a float or a 16 or 32-bit integer, like a C union. Byte i is the i-th
	/// byte in memory, so on a little-endian machine byte 0 is the least significant.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct NumericUnion
	{
		#region Fields

		[FieldOffset(0)] private byte m_byte0;
		[FieldOffset(1)] private byte m_byte1;
		[FieldOffset(2)] private byte m_byte2;
		[FieldOffset(3)] private byte m_byte3;
		[FieldOffset(0)] private float m_single;
		[FieldOffset(0)] private short m_int16;
		[FieldOffset(0)] private ushort m_uint16;
		[FieldOffset(0)] private int m_int32;
		[FieldOffset(0)] private uint m_uint32;

		#endregion
		#region Properties

		public byte this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return m_byte0;
					case 1: return m_byte1;
					case 2: return m_byte2;
					case 3: return m_byte3;
					default: throw new IndexOutOfRangeException();
				}
			}
			set
			{
				switch (index)
				{
					case 0: m_byte0 = value; break;
					case 1: m_byte1 = value; break;
					case 2: m_byte2 = value; break;
					case 3: m_byte3 = value; break;
					default: throw new IndexOutOfRangeException();
				}
			}
		}

		public float AsSingle { get { return m_single; } set { m_single = value; } }
		public short AsInt16 { get { return m_int16; } set { m_int16 = value; } }
		public ushort AsUInt16 { get { return m_uint16; } set { m_uint16 = value; } }
		public int AsInt32 { get { return m_int32; } set { m_int32 = value; } }
		public uint AsUInt32 { get { return m_uint32; } set { m_uint32 = value; } }

		#endregion
	}
}
