/*
 * Gives the transmit-delay timer its constants, a 16 ms start and an 8 ms first step, and exposes
 * the shared conversion. Code n maps to the millisecond value in its constant's name, from 16 up
 * to 3072.
 */
namespace LORRIRIA.LDV
{
	/// <summary>How long the node waits before the message is transmitted after an application requests to send the message.</summary>
	public sealed class TxTimer : SendAddressTimer
	{
		private const int START_VALUE = 0x10;
		private const int START_INCREMENT = 0x8;
		
		public const byte t16ms = 0x00;
		public const byte t24ms = 0x01;
		public const byte t32ms = 0x02;
		public const byte t48ms = 0x03;
		public const byte t64ms = 0x04;
		public const byte t96ms = 0x05;
		public const byte t128ms = 0x06;
		public const byte t192ms = 0x07;
		public const byte t256ms = 0x08;
		public const byte t384ms = 0x09;
		public const byte t512ms = 0x0A;
		public const byte t768ms = 0x0B;
		public const byte t1024ms = 0x0C;
		public const byte t1536ms = 0x0D;
		public const byte t2048ms = 0x0E;
		public const byte t3072ms = 0x0F;
		

		private TxTimer () {}

		public static ushort ToMilliseconds (byte timer)
		{
			return SendAddressTimer.ToMilliseconds (timer, START_VALUE, START_INCREMENT);
		}
		
		/// <summary>
		/// Requests round up to the next code: 40 ms gives code 3 (48 ms), and anything above 3072
		/// gives 15.
		/// </summary>
		public static byte FromMilliseconds (ushort ms)
		{
			return SendAddressTimer.FromMilliseconds (ms, START_VALUE, START_INCREMENT);
		}
	}
}
