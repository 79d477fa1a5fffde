/*
 * Turns 4-bit timer codes into milliseconds from a start value and an increment. The reverse picks
 * the smallest code whose period reaches the request, capping at 15.
 */
namespace LORRIRIA.LDV
{
	public class SendAddressTimer
	{
		public const byte tInvalid = 0xFF;

		internal SendAddressTimer () { }

		#region ToMilliseconds / FromMilliseconds
			
		protected static ushort ToMilliseconds (byte timer, int startValue, int startIncrement)
		{
			if (timer > 15)
				timer = 15;
			
			int period = startValue;
			int increment = startIncrement;
			
			// Each step adds the increment, and the increment doubles after every second step;
			// with 16 and 8, code 3 gives 24, 32, then 48 ms.
			for (int i = 0; timer != 0; ++i)
			{
				period += increment;
				
				if (i % 2 == 1)
					increment *= 2;
				
				--timer;
			}
			
			return (ushort) period;
		}
		
		protected static byte FromMilliseconds (ushort ms, int startValue, int startIncrement)
		{
			for (byte i = 0; i <= 15; ++i)
			{
				if (SendAddressTimer.ToMilliseconds (i, startValue, startIncrement) >= ms)
					return i;
			}
			
			return 15;
		}

		#endregion
	}
}
