/*
 * Defines the base for network address records held in an AppBufferSection buffer, 11 bytes by
 * default, each reporting its kind through AddressType. NoNetAddress is the zero-byte case with no
 * fields.
 */
namespace LORRIRIA.LDV
{
	public abstract class NetAddress : AppBufferSection
	{
		public const byte MIN_BUFFER_LENGTH = 0;
		public const byte MAX_BUFFER_LENGTH = 11;
		public const byte DEFAULT_BUFFER_LENGTH = 11;
		
		/// <summary>
		/// Retry and timer defaults that the send-address subclasses write into their 4-bit fields
		/// in Initialize. 10 is a timer code, which TxTimer maps to 512 ms.
		/// </summary>
		protected const byte DEFAULT_RETRY = 3;
		protected const byte DEFAULT_TXTIMER = 10;
		protected const byte DEFAULT_RPTTIMER = 10;

		internal NetAddress () : base (DEFAULT_BUFFER_LENGTH) { }
		internal NetAddress (byte bufferLength) : base (bufferLength) { }

		public abstract NetAddressType AddressType { get; }
	}

	/// <summary>
	/// Stands for an address the library cannot tell, or none at all: no bytes and no fields.
	/// </summary>
	public sealed class NoNetAddress : NetAddress
	{
		public NoNetAddress () : base (MIN_BUFFER_LENGTH) { }

		protected override void CreateFields () { }
		protected override void Initialize () { }
		protected override void Validate () { }

		public override void Dump (DumpBuilder builder)
		{
			builder.WriteLine ("--- NoNetAddress ---");
		}

		public override NetAddressType AddressType { get { return NetAddressType.None; } }
	}
}
