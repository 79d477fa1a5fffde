/*
 * Adds a MelveNix request layer on top of the queued Modbus port. Each request method builds a
 * request packet and lets it create its matching response. It copies the port's response timeout
 * onto that response and hands both to Transact, then returns the response. The lifecycle
 * overrides call the base handler first, then bump a private counter for packet events, then raise
 * the matching public event. Settings are always created as MelveNixPortSettings through the
 * factory override, so the typed Settings property can read them back.
 */
using System;

using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using LORRIRIA.MelveNix.Packets;

namespace LORRIRIA.MelveNix
{
	#region Class MelveNixPort
	public class MelveNixPort : LORRIRIA.Modbus.ModbusQueuedPort
	{
		#region Declarations
		public delegate void PortEventHandler(object sender, EventArgs e);
		#endregion

		#region Events
		public event PortEventHandler Opened;
		public event PortEventHandler Closing;
		public event PortEventHandler PacketSent;
		public event PortEventHandler PacketReceived;
		public event PortEventHandler PacketError;
		#endregion

		#region Fields
		/// <summary>
		/// Running totals bumped by the packet overrides below; they are unsigned 64-bit and only
		/// grow, and nothing here resets them.
		/// </summary>
		private ulong m_packetsSent = 0;
		private ulong m_packetsReceived = 0;
		private ulong m_packetErrors = 0;
		#endregion Fields

		#region Constructors
		public MelveNixPort() 
		{
		}
		#endregion
		#region Implementation
		/// <summary>
		/// Makes the base port build MelveNix settings, which the Settings property relies on; any
		/// other type would read back as null.
		/// </summary>
		protected override ModbusPortSettings CreateSettings() 
		{ 
			return new MelveNixPortSettings(); 
		}
		#region Events
		/// <summary>
		/// The base handler runs before subscribers are notified, so listeners see the port in the
		/// state the base class leaves it in.
		/// </summary>
		protected override void OnOpened()
		{
			base.OnOpened ();
			if (Opened != null) Opened(this, new EventArgs());
		}
		protected override void OnClosing()
		{
			base.OnClosing();
			if (Closing != null) Closing(this, new EventArgs());
		}
		protected override void OnPacketSent()
		{
			base.OnPacketSent();
			m_packetsSent++;
			if (PacketSent != null) PacketSent(this, new EventArgs());
		}

		protected override void OnPacketReceived()
		{
			base.OnPacketReceived ();
			m_packetsReceived++;
			if (PacketReceived != null) PacketReceived(this, new EventArgs());
		}

		protected override void OnPacketError()
		{
			base.OnPacketError();
			m_packetErrors++;
			if (PacketError != null) PacketError(this, new EventArgs());
		}
		#endregion
		#endregion
		#region Methods
		#region Public
		#region Packet Methods
        /// <summary>
        /// The response object is created by the request itself, so its packet type always matches
        /// the request; the timeout must be set before Transact, since the response carries it into
        /// the transaction.
        /// </summary>
        public LORRIRIA.MelveNix.Packets.ReadDataPing.Response Ping(byte address)
        {
            LORRIRIA.MelveNix.Packets.ReadDataPing.Request request = new LORRIRIA.MelveNix.Packets.ReadDataPing.Request(address);
            LORRIRIA.MelveNix.Packets.ReadDataPing.Response response = (LORRIRIA.MelveNix.Packets.ReadDataPing.Response)request.CreateResponsePacket();
            response.ResponseTimeout = Settings.ResponseTimeout;

            Transact(request, response);
            return response;
        }
        /// <summary>
        /// Sends to address 0 with every address flag set, instead of targeting one unit as Ping
        /// does.
        /// </summary>
        public LORRIRIA.MelveNix.Packets.ReadDataPing.Response PingAny()
        {
            LORRIRIA.MelveNix.Packets.ReadDataPing.AddressFlags addressFlags = new LORRIRIA.MelveNix.Packets.ReadDataPing.AddressFlags();
            addressFlags.SetAll();
            LORRIRIA.MelveNix.Packets.ReadDataPing.Request request = new LORRIRIA.MelveNix.Packets.ReadDataPing.Request(0, addressFlags);
            LORRIRIA.MelveNix.Packets.ReadDataPing.Response response = (LORRIRIA.MelveNix.Packets.ReadDataPing.Response)request.CreateResponsePacket();
            response.ResponseTimeout = Settings.ResponseTimeout;

            Transact(request, response);
            return response;
        }

        public LORRIRIA.MelveNix.Packets.ReadDataMelveNixID.Response ReadMelveNixID(byte address)
        {
            LORRIRIA.MelveNix.Packets.ReadDataMelveNixID.Request request = new LORRIRIA.MelveNix.Packets.ReadDataMelveNixID.Request(address);
            LORRIRIA.MelveNix.Packets.ReadDataMelveNixID.Response response = (LORRIRIA.MelveNix.Packets.ReadDataMelveNixID.Response)request.CreateResponsePacket();
            response.ResponseTimeout = Settings.ResponseTimeout;

            Transact(request, response);
            return response;
        }

		#endregion
		#endregion
		#endregion

		#region Properties
		/// <summary>
		/// Uses an as-cast, so it yields null if the base settings were ever built as another type;
		/// CreateSettings above prevents that.
		/// </summary>
		public MelveNixPortSettings Settings
		{ 
			get { return base.Settings as MelveNixPortSettings; }
		}
		#endregion
	}
	#endregion
}
