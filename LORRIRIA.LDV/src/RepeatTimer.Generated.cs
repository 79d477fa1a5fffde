namespace LORRIRIA.LDV
{
	/// <summary>How long the node waits after completing transmission before sending the message again.</summary>
	/// <remarks>
	/// <para>If the message is unacknowledged repeated, the node will send the message n+1 times.</para>
	/// <para>If the message is acknowledged or unacknowledged, the node will send the messages repeat+1 times</para>
	/// </remarks>
	public sealed class RepeatTimer : SendAddressTimer
	{
		/// <summary>
		/// With these start values code 0 is 16 ms and code 15 is 3072 ms, which matches the
		/// constants below.
		/// </summary>
		private const int START_VALUE = 0x10;
		private const int START_INCREMENT = 0x8;
		
		/// <summary>
		/// Each constant name gives the period that ToMilliseconds computes for its code.
		/// </summary>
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
		

		/// <summary>
		/// Only static members are used, so no instances are created.
		/// </summary>
		private RepeatTimer () {}

		/// <summary>
		/// Inputs above 15 saturate to 3072 ms.
		/// </summary>
		public static ushort ToMilliseconds (byte timer)
		{
			return SendAddressTimer.ToMilliseconds (timer, START_VALUE, START_INCREMENT);
		}
		
		public static byte FromMilliseconds (ushort ms)
		{
			return SendAddressTimer.FromMilliseconds (ms, START_VALUE, START_INCREMENT);
		}
	}
}
