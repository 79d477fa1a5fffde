/*
 * Models the send-address variants as views over one shared 11-byte buffer. Each class maps
 * ByteField and BitField objects onto fixed byte positions in CreateFields, stamps its format code
 * into byte 0 in Initialize, and rejects a mismatched code in Validate. SendAddressFactory reads
 * 11 bytes from a stream and picks the class from byte 0: high bit set means group, 0x01, 0x02,
 * 0x03, 0x7E and 0x7F pick the others, and anything else gives NoNetAddress. The chosen object
 * then reads from a copy of those bytes. Byte 0 is the only record of the kind, so the codes in
 * Initialize, Validate and the factory switch must agree.
 */
using System;
using System.IO;

namespace LORRIRIA.LDV
{
	//////////////////////////////////////////////////////////////////////
	// SendAddress
	//////////////////////////////////////////////////////////////////////
	
	public abstract class SendAddress : NetAddress
	{
		/// <summary>
		/// Calls the parameterless NetAddress constructor, so every send address gets the default
		/// 11-byte buffer. Because it is internal, derivation stays inside this assembly.
		/// </summary>
		internal SendAddress () { }
	}
	
	//////////////////////////////////////////////////////////////////////
	// SendBroadcastAddress
	//////////////////////////////////////////////////////////////////////

	public class SendBroadcastAddress : SendAddress
	{
		/// <summary>
		/// Byte layout: byte 0 is the format; byte 1 holds backlog in bits 0–5 and the domain flag
		/// in bit 7; byte 2 holds retry in bits 0–3 and the repeat timer in bits 4–7; byte 3 holds
		/// the transmit timer in bits 0–3; byte 4 is the subnet. Indices that repeat put two fields
		/// in one byte.
		/// </summary>
		protected const byte INDEX_FORMAT = 0;
		protected const byte INDEX_BACKLOG = 1;
		protected const byte INDEX_DOMAIN = 1;
		protected const byte INDEX_RETRY = 2;
		protected const byte INDEX_RPTTIMER = 2;
		protected const byte INDEX_TXTIMER = 3;
		protected const byte INDEX_SUBNET = 4;
		
		/// <summary>
		/// In C# these field initializers run before the base constructor, so the nulls cannot
		/// overwrite fields that a base-constructor call to CreateFields assigns.
		/// </summary>
		private ByteField m_format = null;
		private BitField m_backlog = null;
		private BitField m_domain = null;
		private BitField m_retry = null;
		private BitField m_repeatTimer = null;
		private BitField m_txTimer = null;
		private ByteField m_subnet = null;
		
		public SendBroadcastAddress ()
		{
		}

		protected override void CreateFields ()
		{
			this.m_format = new ByteField (this.Buffer, INDEX_FORMAT);
			// The last two BitField arguments give the first bit and the width, so backlog spans
			// bits 0–5 (0–63) and domain is bit 7 of the same byte.
			this.m_backlog = new BitField (this.Buffer, INDEX_BACKLOG, 0, 6);
			this.m_domain = new BitField (this.Buffer, INDEX_DOMAIN, 7, 1);
			this.m_retry = new BitField (this.Buffer, INDEX_RETRY, 0, 4);
			this.m_repeatTimer = new BitField (this.Buffer, INDEX_RPTTIMER, 4, 4);
			this.m_txTimer = new BitField (this.Buffer, INDEX_TXTIMER, 0, 4);
			this.m_subnet = new ByteField (this.Buffer, INDEX_SUBNET);
		}
		
		protected override void Initialize ()
		{
			// 0x03 is the broadcast code that the factory and Validate look for. Initialize writes
			// through the fields, so CreateFields must already have run on this buffer.
			m_format.Value = 0x03;
			Retry = DEFAULT_RETRY;
			TxTimer = DEFAULT_TXTIMER;
			RepeatTimer = DEFAULT_RPTTIMER;
		}

		protected override void Validate ()
		{
			// Only an exact 0x03 passes; any other byte 0 throws LDVException.
			if (m_format.Value == 0x03)
				return;

			throw new LDVException (ErrorMessage.InvalidSendBroadcastAddress);
		}
		
		#region Dump
		
		/// <summary>
		/// Prints a header, the raw bytes, then the decoded fields. The line labelled
		/// FormattedValue shows the format byte.
		/// </summary>
		public override void Dump (DumpBuilder builder)
		{
			builder.WriteLine ("--- SendBroadcastAddress ---");
			
			DumpBytes (builder);

			builder.WriteLine ("FormattedValue: {0}", this.Format);
			builder.WriteLine ("Domain: {0}", this.Domain);
			builder.WriteLine ("Backlog: {0}", this.Backlog);
			builder.WriteLine ("RepeatTimer: {0}", this.RepeatTimer);
			builder.WriteLine ("Retry: {0}", this.Retry);
			builder.WriteLine ("TxTimer: {0}", this.TxTimer);
			builder.WriteLine ("Subnet: {0}", this.Subnet);

			builder.Unindent ();
		}

		#endregion
		
		public override NetAddressType AddressType
		{
			get { return NetAddressType.SendBroadcast; }
		}
		
		public bool Domain
		{
			// Convert.ToBoolean treats any nonzero bit value as true, and the setter stores true
			// as 1 and false as 0.
			get { return Convert.ToBoolean (m_domain.Value); }
			set { m_domain.Value = Convert.ToByte (value); }
		}
		
		public byte Backlog
		{
			get { return m_backlog.Value; }
			set { m_backlog.Value = value; }
		}
		
		public byte Retry
		{
			get { return m_retry.Value; }
			set { m_retry.Value = value; }
		}
		
		public byte RepeatTimer
		{
			get { return m_repeatTimer.Value; }
			set { m_repeatTimer.Value = value; }
		}

		/// <summary>
		/// Read-only, because the code is fixed by Initialize; changing an address's kind means
		/// creating an instance of another class.
		/// </summary>
		public byte Format
		{
			get { return m_format.Value; }
		}
		
		public byte Subnet
		{
			get { return m_subnet.Value; }
			set { m_subnet.Value = value; }
		}
		
		/// <summary>
		/// The encoded timer by which the transceive task delays sending the message from the time the application requests send.
		/// </summary>
		public byte TxTimer
		{
			get { return m_txTimer.Value; }
			set { m_txTimer.Value = value; }
		}
	}
	
	//////////////////////////////////////////////////////////////////////
	// SendGroupAddress
	//////////////////////////////////////////////////////////////////////
	
	public class SendGroupAddress : SendAddress
	{
		/// <summary>
		/// INDEX_SIZE and INDEX_FORMAT both name byte 0: bit 7 marks a group address and bits 0–6
		/// hold Size. For example, 0x85 reads as a group address with Size 5.
		/// </summary>
		protected const byte INDEX_SIZE = 0;
		protected const byte INDEX_FORMAT = 0;
		protected const byte INDEX_MEMBER = 1;
		protected const byte INDEX_DOMAIN = 1;
		protected const byte INDEX_RETRY = 2;
		protected const byte INDEX_RPTTIMER = 2;
		protected const byte INDEX_TXTIMER = 3;
		protected const byte INDEX_GROUP = 4;
		
		private BitField m_size = null;
		private ByteField m_format = null;
		private BitField m_member = null;
		private BitField m_domain = null;
		private BitField m_retry = null;
		private BitField m_rptTimer = null;
		private BitField m_txTimer = null;
		private ByteField m_group = null;

		public SendGroupAddress ()
		{
		}

		protected override void CreateFields ()
		{
			this.m_size = new BitField (this.Buffer, INDEX_SIZE, 0, 7);
			this.m_format = new ByteField (this.Buffer, INDEX_FORMAT);
			// Member uses bits 0–5 of byte 1 beside the domain flag in bit 7, while Group takes
			// all of byte 4.
			this.m_member = new BitField (this.Buffer, INDEX_MEMBER, 0, 6);
			this.m_domain = new BitField (this.Buffer, INDEX_DOMAIN, 7, 1);
			this.m_retry = new BitField (this.Buffer, INDEX_RETRY, 0, 4);
			this.m_rptTimer = new BitField (this.Buffer, INDEX_RPTTIMER, 4, 4);
			this.m_txTimer = new BitField (this.Buffer, INDEX_TXTIMER, 0, 4);
			this.m_group = new ByteField (this.Buffer, INDEX_GROUP);
		}
		
		protected override void Initialize ()
		{
			// OR-ing sets only bit 7, so a Size already in bits 0–6 survives; assigning 0x80
			// outright would clear it.
			m_format.Value |= 0x80;
			Retry = DEFAULT_RETRY;
			TxTimer = DEFAULT_TXTIMER;
			RptTimer = DEFAULT_RPTTIMER;
		}

		protected override void Validate ()
		{
			// Only bit 7 is checked, so any byte 0 from 0x80 to 0xFF is a valid group format,
			// whatever the Size bits hold.
			if ((m_format.Value & 0x80) == 0x80)
				return;

			throw new LDVException (ErrorMessage.InvalidSendGroupAddress);
		}

		#region Dump
		
		/// <summary>
		/// Size and the format byte are dumped separately, though both come from byte 0.
		/// </summary>
		public override void Dump (DumpBuilder builder)
		{
			builder.WriteLine ("--- SendGroupAddress ---");
			
			DumpBytes (builder);

			builder.WriteLine ("FormattedValue: {0}", this.Format);
			builder.WriteLine ("Size: {0}", this.Size);
			builder.WriteLine ("Domain: {0}", this.Domain);
			builder.WriteLine ("Member: {0}", this.Member);
			builder.WriteLine ("RepeatTimer: {0}", this.RptTimer);
			builder.WriteLine ("Retry: {0}", this.Retry);
			builder.WriteLine ("TxTimer: {0}", this.TxTimer);
			builder.WriteLine ("Group: {0}", this.Group);
		}
		
		#endregion
		
		public override NetAddressType AddressType
		{
			get { return NetAddressType.SendGroup; }
		}

		public bool Domain
		{
			get { return Convert.ToBoolean (m_domain.Value); }
			set { m_domain.Value = Convert.ToByte (value); }
		}
		
		public byte Format
		{
			get { return m_format.Value; }
		}
		
		public byte Group
		{
			get { return m_group.Value; }
			set { m_group.Value = value; }
		}
		
		public byte Member
		{
			get { return m_member.Value; }
			set { m_member.Value = value; }
		}
		
		public byte Retry
		{
			get { return m_retry.Value; }
			set { m_retry.Value = value; }
		}
		
		public byte RptTimer
		{
			get { return m_rptTimer.Value; }
			set { m_rptTimer.Value = value; }
		}
		
		/// <summary>
		/// Writes only bits 0–6 of byte 0, leaving the group flag in bit 7 in place.
		/// </summary>
		public byte Size
		{
			get { return m_size.Value; }
			set { m_size.Value = value; }
		}
		
		public byte TxTimer
		{
			get { return m_txTimer.Value; }
			set { m_txTimer.Value = value; }
		}
	}
	
	//////////////////////////////////////////////////////////////////////
	// SendSubnetNodeAddress
	//////////////////////////////////////////////////////////////////////
	
	public class SendSubnetNodeAddress : SendAddress
	{
		/// <summary>
		/// Same layout as the broadcast address, except that byte 1 bits 0–6 hold the node number
		/// (0–127) instead of the 6-bit backlog.
		/// </summary>
		protected const byte INDEX_FORMAT = 0;
		protected const byte INDEX_NODE = 1;
		protected const byte INDEX_DOMAIN = 1;
		protected const byte INDEX_RETRY = 2;
		protected const byte INDEX_RPTTIMER = 2;
		protected const byte INDEX_TXTIMER = 3;
		protected const byte INDEX_SUBNET = 4;
		
		private ByteField m_format = null;
		private BitField m_node = null;
		private BitField m_domain = null;
		private BitField m_retry = null;
		private BitField m_rptTimer = null;
		private BitField m_txTimer = null;
		private ByteField m_subnet = null;

		public SendSubnetNodeAddress ()
		{
		}

		protected override void CreateFields ()
		{
			this.m_format = new ByteField (this.Buffer, INDEX_FORMAT);
			this.m_node = new BitField (this.Buffer, INDEX_NODE, 0, 7);
			this.m_domain = new BitField (this.Buffer, INDEX_DOMAIN, 7, 1);
			this.m_retry = new BitField (this.Buffer, INDEX_RETRY, 0, 4);
			this.m_rptTimer = new BitField (this.Buffer, INDEX_RPTTIMER, 4, 4);
			this.m_txTimer = new BitField (this.Buffer, INDEX_TXTIMER, 0, 4);
			this.m_subnet = new ByteField (this.Buffer, INDEX_SUBNET);
		}
		
		protected override void Initialize ()
		{
			// 0x01 marks subnet/node addressing, and Validate requires exactly this value.
			m_format.Value = 0x01;
			Retry = DEFAULT_RETRY;
			TxTimer = DEFAULT_TXTIMER;
			RptTimer = DEFAULT_RPTTIMER;
		}

		protected override void Validate ()
		{
			if (m_format.Value == 0x01)
				return;

			throw new LDVException (ErrorMessage.InvalidSendSubnetNodeAddress);
		}

		#region Dump
		
		public override void Dump (DumpBuilder builder)
		{
			builder.WriteLine ("--- SendSubnetNodeAddress ---");
			
			DumpBytes (builder);

			builder.WriteLine ("FormattedValue: {0}", this.Format);
			builder.WriteLine ("Domain: {0}", this.Domain);
			builder.WriteLine ("Node: {0}", this.Node);
			builder.WriteLine ("RepeatTimer: {0}", this.RptTimer);
			builder.WriteLine ("Retry: {0}", this.Retry);
			builder.WriteLine ("TxTimer: {0}", this.TxTimer);
			builder.WriteLine ("Subnet: {0}", this.Subnet);
		}
		
		#endregion
		
		public override NetAddressType AddressType
		{
			get { return NetAddressType.SendSubnetNode; }
		}

		public bool Domain
		{
			get { return Convert.ToBoolean (m_domain.Value); }
			set { m_domain.Value = Convert.ToByte (value); }
		}
		
		public byte Format
		{
			get { return m_format.Value; }
		}
		
		public byte Subnet
		{
			get { return m_subnet.Value; }
			set { m_subnet.Value = value; }
		}
		
		public byte Node
		{
			get { return m_node.Value; }
			set { m_node.Value = value; }
		}
		
		public byte Retry
		{
			get { return m_retry.Value; }
			set { m_retry.Value = value; }
		}
		
		public byte RptTimer
		{
			get { return m_rptTimer.Value; }
			set { m_rptTimer.Value = value; }
		}
		
		public byte TxTimer
		{
			get { return m_txTimer.Value; }
			set { m_txTimer.Value = value; }
		}
	}
	
	//////////////////////////////////////////////////////////////////////
	// SendNeuronIDAddress
	//////////////////////////////////////////////////////////////////////
	
	public class SendNeuronIDAddress : SendAddress
	{
		/// <summary>
		/// Byte 1 carries only the domain flag here. The Neuron ID starts at byte 5, and a 48-bit
		/// ID there fills bytes 5–10, the last of the 11 buffer bytes.
		/// </summary>
		protected const byte INDEX_FORMAT = 0;
		protected const byte INDEX_DOMAIN = 1;
		protected const byte INDEX_RETRY = 2;
		protected const byte INDEX_RPTTIMER = 2;
		protected const byte INDEX_TXTIMER = 3;
		protected const byte INDEX_SUBNET = 4;
		protected const byte INDEX_NEURONID = 5;
		
		private ByteField m_format = null;
		private BitField m_domain = null;
		private BitField m_retry = null;
		private BitField m_rptTimer = null;
		private BitField m_txTimer = null;
		private ByteField m_subnet = null;
		private NeuronIDField m_neuronID = null;
		
		public SendNeuronIDAddress () { }
		/// <summary>
		/// The body dereferences the NeuronID field, so CreateFields must already have run by the
		/// time the base constructor returns.
		/// </summary>
		public SendNeuronIDAddress (NeuronID neuronID)
		{
			this.NeuronID.AsUInt64 = neuronID.AsUInt64;
		}

		protected override void CreateFields ()
		{
			this.m_format = new ByteField (this.Buffer, INDEX_FORMAT);
			this.m_domain = new BitField (this.Buffer, INDEX_DOMAIN, 7, 1);
			this.m_retry = new BitField (this.Buffer, INDEX_RETRY, 0, 4);
			this.m_rptTimer = new BitField (this.Buffer, INDEX_RPTTIMER, 4, 4);
			this.m_txTimer = new BitField (this.Buffer, INDEX_TXTIMER, 0, 4);
			this.m_subnet = new ByteField (this.Buffer, INDEX_SUBNET);
			this.m_neuronID = new NeuronIDField (this.Buffer, INDEX_NEURONID);
		}

		protected override void Initialize ()
		{
			this.m_format.Value = 0x02;
			Retry = DEFAULT_RETRY;
			TxTimer = DEFAULT_TXTIMER;
			RptTimer = DEFAULT_RPTTIMER;
		}

		protected override void Validate ()
		{
			// Only the format byte is checked; the ID bytes and the other fields are not
			// validated.
			if (this.m_format.Value == 0x02)
				return;

			throw new LDVException (ErrorMessage.InvalidSendNeuronIDAddress);
		}

		#region Dump
		
		public override void Dump (DumpBuilder builder)
		{
			builder.WriteLine ("--- SendNeuronIDAddress ---");
			
			DumpBytes (builder);

			builder.WriteLine ("FormattedValue: {0}", this.Format);
			builder.WriteLine ("Domain: {0}", this.Domain);
			builder.WriteLine ("RepeatTimer: {0}", this.RptTimer);
			builder.WriteLine ("Retry: {0}", this.Retry);
			builder.WriteLine ("TxTimer: {0}", this.TxTimer);
			builder.WriteLine ("Subnet: {0}", this.Subnet);
			builder.WriteLine ("NeuronID: {0}", this.NeuronID);
		}
		
		#endregion
		
		public override NetAddressType AddressType
		{
			get { return NetAddressType.SendNeuronID; }
		}

		public bool Domain
		{
			get { return Convert.ToBoolean (m_domain.Value); }
			set { m_domain.Value = Convert.ToByte (value); }
		}
		
		public byte Format
		{
			get { return m_format.Value; }
		}
		
		public byte Subnet
		{
			get { return m_subnet.Value; }
			set { m_subnet.Value = value; }
		}
		
		/// <summary>
		/// Returns the field object itself rather than a copy of the ID, so setting AsUInt64 on it
		/// writes into this address's buffer, as the constructor does.
		/// </summary>
		public NeuronIDField NeuronID
		{
			get { return m_neuronID; }
		}
		
		public byte Retry
		{
			get { return m_retry.Value; }
			set { m_retry.Value = value; }
		}
		
		public byte RptTimer
		{
			get { return m_rptTimer.Value; }
			set { m_rptTimer.Value = value; }
		}
		
		public byte TxTimer
		{
			get { return m_txTimer.Value; }
			set { m_txTimer.Value = value; }
		}
	}

	//////////////////////////////////////////////////////////////////////
	// SendLocalAddress
	//////////////////////////////////////////////////////////////////////
	
	public class SendLocalAddress : SendAddress
	{
		/// <summary>
		/// Local and implicit addresses carry only a format code; the local address uses 0x7F in
		/// byte 0 and has no other fields.
		/// </summary>
		protected const byte INDEX_FORMAT = 0;
		
		private ByteField m_format = null;

		public SendLocalAddress () { }

		protected override void CreateFields ()
		{
			this.m_format = new ByteField (this.Buffer, INDEX_FORMAT);
		}
		
		protected override void Initialize ()
		{
			// 0x7F and 0x7E sit just below 0x80, so the factory's group test never captures them.
			this.m_format.Value = 0x7F;
		}

		protected override void Validate ()
		{
			if (this.m_format.Value == 0x7F)
				return;

			throw new LDVException (ErrorMessage.InvalidSendLocalAddress);
		}

		#region Dump
		
		public override void Dump (DumpBuilder builder)
		{
			builder.WriteLine ("--- SendLocalAddress ---");
			
			DumpBytes (builder);

			builder.WriteLine ("FormattedValue: {0}", this.Format);
		}
		
		#endregion
		
		public override NetAddressType AddressType
		{
			get { return NetAddressType.SendLocal; }
		}

		public byte Format
		{
			get { return m_format.Value; }
		}
	}
	
	//////////////////////////////////////////////////////////////////////
	// SendImplicitAddress
	//////////////////////////////////////////////////////////////////////
	
	public class SendImplicitAddress : SendAddress
	{
		protected const byte INDEX_FORMAT = 0;
		/// <summary>
		/// Byte 1 holds a message tag that Initialize leaves as whatever the buffer already
		/// contains; only the 0x7E format byte is set.
		/// </summary>
		protected const byte INDEX_MSGTAG = 1;
		
		private ByteField m_format = null;
		private ByteField m_msgTag = null;

		public SendImplicitAddress ()
		{
		}

		protected override void CreateFields ()
		{
			this.m_format = new ByteField (this.Buffer, INDEX_FORMAT);
			this.m_msgTag = new ByteField (this.Buffer, INDEX_MSGTAG);
		}
		
		protected override void Initialize ()
		{
			this.m_format.Value = 0x7E;
		}

		protected override void Validate ()
		{
			if (this.m_format.Value == 0x7E)
				return;

			throw new LDVException (ErrorMessage.InvalidSendImplicitAddress);
		}

		#region Dump
		
		/// <summary>
		/// Prints only the format; MsgTag appears only in the raw byte dump.
		/// </summary>
		public override void Dump (DumpBuilder builder)
		{
			builder.WriteLine ("--- SendImplicitAddress ---");

			DumpBytes (builder);
			
			builder.WriteLine ("FormattedValue: {0}", this.Format);
		}
		
		#endregion
		
		public override NetAddressType AddressType
		{
			get { return NetAddressType.SendImplicit; }
		}

		public byte Format
		{
			get { return m_format.Value; }
		}
		
		public byte MsgTag
		{
			get { return m_msgTag.Value; }
			set { m_msgTag.Value = value; }
		}
	}
	
	//////////////////////////////////////////////////////////////////////
	// SendAddressFactory
	//////////////////////////////////////////////////////////////////////
	
	static class SendAddressFactory
	{
		/// <summary>
		/// Picks the address class from the first of the next 11 stream bytes and fills it from a
		/// copy of those bytes. It never returns null, falling back to NoNetAddress.
		/// </summary>
		public static NetAddress Create (BinaryReader reader)
		{
			NetAddress netAddress = null;

			// ReadBytes returns fewer than 11 bytes near the end of the stream, and an empty array
			// when none remain, in which case bytes[0] throws IndexOutOfRangeException.
			byte[] bytes = reader.ReadBytes (NetAddress.MAX_BUFFER_LENGTH);
			// Byte 0 decides the type, and the chosen object then reads the same byte again as its
			// own format field.
			byte format = bytes[0];
			
			// Reading from a private stream over the copy means the caller's reader advances by
			// exactly the bytes taken above, however many the chosen class consumes.
			MemoryStream stream = new MemoryStream (bytes);
			reader = new BinaryReader (stream);

			// The high-bit test comes before the switch because a group byte carries its size in
			// bits 0–6 and can take any value from 0x80 to 0xFF.
			if ((format & 0x80) == 0x80)
			{
				netAddress = new SendGroupAddress ();
			}
			else
			{
				switch (format)
				{
					case 0x03:		// 0000 0011		specifies domain, backlog, retry, timers, subnet
					{
						netAddress = new SendBroadcastAddress ();
						break;
					}
						
					case 0x7E:		// 0111 1110		specifies nothing
					{
						netAddress = new SendImplicitAddress ();
						break;
					}

					case 0x7F:		// 0111 1111		specifies nothing
					{
						netAddress = new SendLocalAddress ();
						break;
					}

					case 0x02:		// 0000 0010		specifies 48-bit Neuron ID, domain, retry, timers, subnet
					{
						netAddress = new SendNeuronIDAddress ();
						break;
					}
	
					case 0x01:		// 0000 0001		specifies node, domain, retry, timers, subnet
					{
						netAddress = new SendSubnetNodeAddress ();
						break;
					}
	
					// Unknown codes such as 0x00 or 0x04 yield a NoNetAddress rather than an
					// exception.
					default:
					{
						netAddress = new NoNetAddress ();
						break;
					}
				}
			}
			
			netAddress.Read (reader);
			
			return netAddress;
		}
	}
}
