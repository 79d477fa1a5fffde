using System;

namespace LORRIRIA
{
	/// <summary>
	/// Converts values between the machine's byte order and big-endian (network) order. On a
	/// little-endian machine both directions reverse the bytes; on a big-endian one they return
	/// the value as it is. Example: FromBig((ushort)0x3412) is 0x1234 on a little-endian machine.
	/// </summary>
	public static class Endian
	{
		#region Private Members

		private static byte[] Order(byte[] bytes)
		{
			if (BitConverter.IsLittleEndian) Array.Reverse(bytes);
			return bytes;
		}

		#endregion
		#region From Big

		public static short FromBig(short value) { return BitConverter.ToInt16(Order(BitConverter.GetBytes(value)), 0); }
		public static ushort FromBig(ushort value) { return BitConverter.ToUInt16(Order(BitConverter.GetBytes(value)), 0); }
		public static int FromBig(int value) { return BitConverter.ToInt32(Order(BitConverter.GetBytes(value)), 0); }
		public static uint FromBig(uint value) { return BitConverter.ToUInt32(Order(BitConverter.GetBytes(value)), 0); }
		public static float FromBig(float value) { return BitConverter.ToSingle(Order(BitConverter.GetBytes(value)), 0); }

		#endregion
		#region To Big

		// The swap is its own inverse, so converting to big-endian is the same operation.
		public static short ToBig(short value) { return FromBig(value); }
		public static ushort ToBig(ushort value) { return FromBig(value); }
		public static int ToBig(int value) { return FromBig(value); }
		public static uint ToBig(uint value) { return FromBig(value); }
		public static float ToBig(float value) { return FromBig(value); }

		#endregion
	}
}
