/*
 * Extends the queued Modbus port with MelveNixPortSettings, running counts of sent, received and
 * failed packets, public events for opening, closing and each packet outcome, and typed ping and
 * ID requests. Each request method builds a request and asks it for its matching response packet.
 * It then sets the response timeout from Settings and passes both packets to the base Transact
 * before returning the response.
 */
using System;
using LORRIRIA.Classes;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using LORRIRIA.MelveNix.Packets;

namespace LORRIRIA.MelveNix
{
	/// <summary>
	/// A Modbus queued port that counts traffic and adds MelveNix ping and ID requests.
	/// </summary>
	public class MelveNixPort: ModbusQueuedPort
	{
		public delegate void PortEventHandler(object sender, EventArgs e);
		public event PortEventHandler Opened;
		public event PortEventHandler Closing;
		public event PortEventHandler PacketSent;
		public event PortEventHandler PacketReceived;
		public event PortEventHandler PacketError;

		private ulong m_packetsSent		= 0;
		private ulong m_packetsReceived	= 0;
		private ulong m_packetErrors	= 0;

		/// <summary>
		/// The base calls this to build its settings object, which is why the Settings property
		/// below can cast to MelveNixPortSettings.
		/// </summary>
		protected override ModbusPortSettings CreateSettings()
		{
			return new MelveNixPortSettings();
		}

		public MelveNixPort()
		{
		}		

		/// <summary>
		/// Each override below runs the base handler first, then bumps its counter where it has
		/// one, and raises the public event only if someone subscribed.
		/// </summary>
		protected override void OnOpened()
		{
			base.OnOpened();
			if(Opened!=null)Opened(this, new EventArgs());
		}

		protected override void OnClosing()
		{
			base.OnClosing();
			if(Closing!=null)Closing(this, new EventArgs());
		}

		protected override void OnPacketSent()
		{
			base.OnPacketSent();
			m_packetsSent++;
			if(PacketSent!=null)PacketSent(this, new EventArgs());
		}

		protected override void OnPacketReceived()
		{
			base.OnPacketReceived ();
			m_packetsReceived++;
			if(PacketReceived!=null)PacketReceived(this, new EventArgs());
		}

		protected override void OnPacketError()
		{
			base.OnPacketError();
			m_packetErrors++;
			if(PacketError!=null)PacketError(this, new EventArgs());
		}

		public ReadDataPing.Response Ping(byte address)
		{
			ReadDataPing.Request request		= new ReadDataPing.Request(address);
			ReadDataPing.Response response		= (ReadDataPing.Response)request.CreateResponsePacket();
			response.ResponseTimeout			= Settings.ResponseTimeout;
			base.Transact(request, response);
			return response;
		}

		public ReadDataPing.Response PingAny()
		{
			ReadDataPing.AddressFlags flags		= new ReadDataPing.AddressFlags();
			flags.SetAll();
			// Sends address 0 with every address flag set, whereas Ping targets the single address
			// it is given.
			ReadDataPing.Request request		= new ReadDataPing.Request(0, flags);
			ReadDataPing.Response response		= (ReadDataPing.Response)request.CreateResponsePacket();
			response.ResponseTimeout			= Settings.ResponseTimeout;
			base.Transact(request, response);
			return response;
		}

		public ReadDataMelveNixID.Response ReadMelveNixID(byte address)
		{
			ReadDataMelveNixID.Request request	= new ReadDataMelveNixID.Request(address);
			ReadDataMelveNixID.Response response	= (ReadDataMelveNixID.Response)request.CreateResponsePacket();
			response.ResponseTimeout			= Settings.ResponseTimeout;
			base.Transact(request, response);
			return response;
		}
		public bool IsUSBSerialPort(string portName)
		{
			// The comparison ignores case by upper-casing both names. A port counts as USB only
			// when the matching entry's service name equals the fixed string below; a port not
			// found in the list returns false.
			portName = portName.ToUpper();
			foreach(SerialPortInfo port in LORRIRIASystemInformation.SerialPorts)
			{
				if(portName == port.PortName.ToUpper())
				{
					if(port.Service == "umpusbxp")
					{
						return true;
					}
				}
			}
			return false;
		}

		public MelveNixPortSettings Settings
		{
			// CreateSettings makes MelveNixPortSettings, so this cast gives null only if the base
			// replaces that object.
			get{return base.Settings as MelveNixPortSettings;}
		}
	}
}
