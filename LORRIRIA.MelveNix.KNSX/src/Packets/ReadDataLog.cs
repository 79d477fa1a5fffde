/*
 * Reads a boiler's data log one entry at a time with function code 101, sub-function 3. A Request
 * either starts at the first entry with a zeroed six-byte state or continues by echoing the State
 * of a previous Response. Response takes 42 data bytes from the receive queue and parses header
 * fields, one LogEntry and the state bytes in wire order. LogEntry keeps raw fields, and its
 * properties wrap those bytes in decoder classes. Each decoder turns set bits or codes into
 * Description text, and its result depends on the entry's EntryType.
 */
using System;
using System.Diagnostics;
using LORRIRIA.Modbus.Packets;
using System.Xml;
using System.Text;
using System.ComponentModel;
using LORRIRIA;

namespace LORRIRIA.MelveNix.KNSX.Packets
{
	/// <remarks>
	/// <para>
	/// Creates and sends a read-data-log-entry request packet to read the next
	/// entry from the data log.  You may also send a packet that was provided by
	/// a <see cref="ReadDataLog.Response" />; mainly useful if the response
	/// returned with EOL flag set.
	/// </para>
	/// <para>
	/// You can instantiate and send an instance of <see cref="ReadDataLog.Request" />
	/// while processing a <see cref="ReadDataLog.Response" />, as long as the
	/// previous response did not indicate <see cref="ReadDataLog.Response.EOL" />
	/// had been reached.
	/// </para>
	/// </remarks>

	internal static class ReadDataLog
	{
		/// <summary>
		/// Each packet length is its data length plus four bytes: the slave address and function
		/// code before the data and the two CRC bytes after it. For example, 8 + 4 = 12 and 42 + 4
		/// = 46.
		/// </summary>
		private const byte REQUEST_DATALENGTH		= 8;
		private const byte REQUEST_PACKETLENGTH		= 12;
		private const byte RESPONSE_DATALENGTH		= 42;
		private const byte RESPONSE_PACKETLENGTH	= 46;
		/// <summary>
		/// Second data byte of a request: 0 asks for the first entry and 1 asks for the entry after
		/// the one the echoed state refers to.
		/// </summary>
		private const byte COMMAND_READFIRST		= 0;
		private const byte COMMAND_READNEXT			= 1;
		/// <summary>
		/// Bit masks tested against the flags byte of a response; EOL and LogIsEmpty combine them.
		/// </summary>
		private const byte FLAG_EOL					= 1;
		private const byte FLAG_EMPTY				= 2;
		private const byte FLAG_TIMESTAMP			= 4;
		/// <summary>
		/// Size of the opaque state block, which is zero-filled in a read-first request and copied
		/// from a response in a read-next request.
		/// </summary>
		private const byte STATE_DATALENGTH			= 6;

		/// <summary>
		/// Decodes the 16-bit binary data word. The low eight bit positions are named by
		/// IgnitionControlBits and the high eight by InterlockBits.
		/// </summary>
		public class BinaryData
		{
			/// <summary>
			/// Values are bit positions in the stored word rather than flag masks, and Decode tests
			/// them through the Bits indexer.
			/// </summary>
			private enum IgnitionControlBits:byte
			{
				[Description("Main Valve")]		MainValve =				0,
				[Description("Pilot Valve")]	PilotValve =			1,
				[Description("Blower")]			Blower =				2,
				[Description("Ignition Alarm")]	IgnitionAlarm =			3,
				[Description("IRI Alarm")]		IRIAlarm =				4,
				[Description("High Limit")]		HighLimit =				5,
				[Description("Air Pressure Switch")]	AirPressureSwitch =		6,
				[Description("Call Factory")]		CallFactory =			7
			}
			
			/// <summary>
			/// Positions 8 to 15, so DecodeInterlocks reads only the upper byte of the word.
			/// </summary>
			private enum InterlockBits:byte
			{
				[Description("System Flow")]		SystemFlow =			8,
				[Description("LWCO")]				LWCO =					9,
				[Description("VFD Interlock")]		VFD =					10,
				[Description("Gas Pressure")]		GasPressure =			11,
				[Description("Spare 4")]			Spare4 =				12,
				[Description("Operating Limit")]	OperatingLimit =		13,
				[Description("Local Flow")]			LocalFlow =				14,
				[Description("UV Sensor Air Prove")]	UVAirProve =			15
			}
			
			private EntryType m_errorcode;
			private ushort m_data;


			protected internal BinaryData( EntryType errorcode, ushort data )
			{
				m_errorcode = errorcode;
				Bits bits = new Bits(data);
				// Positions 5 and 6 (High Limit and Air Pressure Switch) are flipped once here, so
				// they are listed when the raw bit is clear. A raw word with both positions clear
				// therefore decodes with both names present. The stored raw value in LogEntry is
				// never changed, so each new BinaryData flips again from the raw word, and
				// repeated access gives the same result.
				bits[5] = !bits[5];
				bits[6] = !bits[6];
				m_data = (ushort)bits.Value;
			}


			/// <summary>
			/// Shared by both public decoders. It walks the enum's values in the order
			/// EnumTool.GetValues returns them and appends the description of each set position.
			/// Names are separated by commas, and the first name gets no comma because both callers
			/// pass an empty builder.
			/// </summary>
			private void Decode( Type enumType, StringBuilder sb )
			{
				switch ( m_errorcode )
				{
					// A SystemReset entry yields an empty string for both bit groups.
					case EntryType.SystemReset:								break;
					default:
					{
						Bits bits = new Bits(m_data);
						foreach ( Enum bit in EnumTool.GetValues(enumType) )
						{
							if ( bits[bit] )
							{
								if ( sb.Length > 0 )
									sb.Append(',');
								sb.Append(EnumTool.GetDescription(bit));
							}
						}
						break;
					}
				}
			}


			public string DecodeIgnitionControl()
			{
				StringBuilder sb = new StringBuilder(100);
				Decode(typeof(IgnitionControlBits), sb);
				return sb.ToString();
			}


			public string DecodeInterlocks()
			{
				StringBuilder sb = new StringBuilder(100);
				Decode(typeof(InterlockBits), sb);
				return sb.ToString();
			}

		}

		
		
		/// <summary>
		/// Interprets the single parameter byte according to the entry type: reset causes for
		/// SystemReset, a sensor name for open or shorted sensors, and a boiler number for found or
		/// lost boilers. Every other entry type yields an empty string.
		/// </summary>
		public class Parameters
		{
			private enum SensorValues
			{
				Unknown =				-1,
				Outside =				1,
				Supply =				2,
				Return =				3,
				Header =				4,
				DHW =					5
			}
			
			/// <summary>
			/// Bit positions. Positions 2 and 5 have no member, so they are never reported.
			/// </summary>
			private enum SystemResetBits : byte
			{
				[Description("Loss of Power")]	BrownOut =				0,
				[Description("Power On")]		PowerOn =				1,
				[Description("WatchDog Timer")]	Watchdog =				3,
				[Description("Code")]			Code =					4,
				[Description("Stack Underflow")]	StackUnderflow =		6,
				[Description("Stack Overflow")]	StackOverflow =			7
			}

			private EntryType m_entryType;
			private byte m_data;
			
			protected internal Parameters( EntryType errorcode, byte data )
			{
				m_entryType = errorcode;
				m_data = data;
			}


			public string Decode()
			{
				StringBuilder sb = new StringBuilder();
				switch ( m_entryType )
				{
					case EntryType.SystemReset:
					{
						// XOR with 0x1f flips the five low-order bits. Loss of Power, Power On,
						// WatchDog Timer and Code are therefore listed when their raw bit is
						// clear, while the stack bits at 6 and 7 are listed when set. A raw 0x1f
						// decodes to an empty string.
						Bits bits = new Bits((byte)(m_data ^ 0x1f));
						// Multiple causes are joined with '+', giving for example "Loss of
						// Power+Power On".
						bool first = true;
						foreach ( SystemResetBits bit in EnumTool.GetValues(typeof(SystemResetBits)) )
						{
							if ( bits[bit] )
							{
								if ( !first )
									sb.Append('+');
								sb.Append(EnumTool.GetDescription(bit));
								first = false;
							}
						}
						
						
						break;
					}
				
					case EntryType.OpenSensor:
					case EntryType.ShortedSensor:
					{
						// SensorValues.Unknown is passed as the fallback for bytes that name no
						// member, such as 0 or 6.
						SensorValues sensor = (SensorValues)EnumTool.Convert(m_data,typeof(SensorValues),SensorValues.Unknown);
						sb.Append(EnumTool.GetDescription(sensor));
						break;
					}
					
					case EntryType.FoundBoiler:
					case EntryType.LostBoiler:
						// The raw byte is printed in decimal, so a byte of 3 gives "Boiler #3".
						sb.AppendFormat("Boiler #{0}",m_data);
						break;
				}
				return sb.ToString();
			}

			/// <summary>
			/// Raw byte as received, whatever the entry type.
			/// </summary>
			public byte RawValue
			{
				get
				{
					return m_data;
				}
			}
		}
		
		
		/// <summary>
		/// Picks a heating-demand description from the high nibble of the status byte. A
		/// SystemReset entry yields an empty string.
		/// </summary>
		public class Status
		{
			private enum EventValues
			{
				[Description("")]						Invalid = -1,
				[Description("No Call for Heat")]		NC = 0,
				[Description("Heat Demand PID Heating")]	HD,
				[Description("Remote Modulation 4-20ma")]	RM,
				[Description("High Fire on T or AA input(s)")]				HF,
				[Description("Low Fire on T inputs")]	T1,
				[Description("Mid Fire on T inputs")]	T2,
				[Description("Mid High Fire on T inputs")]	T3,
				[Description("Call for Heat")]			HT
			}
			
			private EntryType m_errorcode;
			private byte m_data;
			
			
			protected internal Status( EntryType errorcode, byte data )
			{
				m_errorcode = errorcode;
				m_data = data;
			}


			public string Decode()
			{
				switch ( m_errorcode )
				{
					case EntryType.SystemReset:
						break;
					default:
						// Only the high nibble is used. For example, 0x2F gives 2, which is RM and
						// decodes to "Remote Modulation 4-20ma". Nibble values 8 to 15 fall back
						// to Invalid, whose description is empty.
						byte value = (byte)((m_data >> 4) & 0x0f);
						EventValues eventValue = (EventValues)EnumTool.Convert(value,typeof(EventValues),EventValues.Invalid);
						return EnumTool.GetDescription(eventValue);
				}
				
				// Reached only for SystemReset entries.
				return String.Empty;
			}


			public ushort RawValue
			{
				get
				{
					return m_data;
				}
			}
		}
		
		/// <summary>
		/// Lists the auxiliary relays whose bit positions 1, 2 or 6 are set, comma-separated. Other
		/// positions are ignored, and a SystemReset entry yields an empty string.
		/// </summary>
		public class AuxiliaryRelays
		{
			private enum RelayBits : byte
			{
				[Description("System Pump")]	SystemPump = 1,
				[Description("Damper")]	CAD = 2,
				[Description("DHW")] DHW = 6
			}
			
			private EntryType m_errorcode;
			private byte m_data;
			
			protected internal AuxiliaryRelays( EntryType errorcode, byte data )
			{
				m_errorcode = errorcode;
				m_data = data;
			}
			
			public string Decode()
			{
				StringBuilder sb = new StringBuilder(100);
				switch ( m_errorcode )
				{
					case EntryType.SystemReset:
						break;
					default:
						Bits bits = new Bits(m_data);
						foreach ( RelayBits bit in EnumTool.GetValues(typeof(RelayBits)) )
						{
							if ( bits[bit] )
							{
								if ( sb.Length > 0 )
									sb.Append(',');
								sb.Append(EnumTool.GetDescription(bit));
							}
						}
						break;
				}
				return sb.ToString();
			}

			public byte RawValue
			{
				get
				{
					return m_data;
				}
			}

		}
		
		/// <summary>
		/// Same scheme as AuxiliaryRelays, but only positions 0 (Local Pump) and 2 (Alarm) are
		/// named.
		/// </summary>
		public class DedicatedRelays
		{
			private enum RelayBits : byte
			{
				[Description("Local Pump")]		LocalPump = 0,
				[Description("Alarm")]			Alarm = 2
			}
			
			private EntryType m_errorcode;
			private byte m_data;
			


			protected internal DedicatedRelays( EntryType errorcode, byte data )
			{
				m_errorcode = errorcode;
				m_data = data;
			}
			
			public string Decode()
			{
				StringBuilder sb = new StringBuilder(100);
				switch ( m_errorcode )
				{
					case EntryType.SystemReset:
						break;
					default:
						Bits bits = new Bits(m_data);
						foreach ( RelayBits bit in EnumTool.GetValues(typeof(RelayBits)) )
						{
							if ( bits[bit] )
							{
								if ( sb.Length > 0 )
									sb.Append(',');
								sb.Append(EnumTool.GetDescription(bit));
							}
						}
						break;
				}
				return sb.ToString();
			}
			
			public byte RawValue
			{
				get
				{
					return m_data;
				}
			}
		}




		/// <remarks>
		/// <para>
		/// Each instance of <see cref="LogEntry" /> holds the data from a
		/// decoded read-data-log-entry response packet.
		/// </para>
		/// <para>
		/// Instances of this class are
		/// automatically provided by calls to
		/// <see cref="ReadDataLog.Response.Entry" />.  To store an instance of
		/// <see cref="LogEntry" />, call <see cref="LogEntry.Copy" /> for a
		/// memberwise clone.
		/// </para>
		/// </remarks>
		
		public class LogEntry
		{
			// undecoded fields
			private byte m_month;
			private byte m_day;
			private byte m_year;
			private byte m_hour;
			private byte m_minute;
			private byte m_second;
			/// <summary>
			/// Stored and written to XML only; no property or decoder exposes it.
			/// </summary>
			private byte m_eventType;
			private short m_outsideAirTemp;
			private short m_supplyTemp;
			private short m_modulation;
			private short m_dhwTemp;
			private short m_returnTemp;
			private short m_headerTemp;
			private short m_waterSetpoint;
			/// <summary>
			/// Controls how the Parameters, Status, relay and BinaryData wrappers interpret their
			/// raw bytes.
			/// </summary>
			private EntryType m_entryType;
			private Bits m_relays;
			
			/// <summary>
			/// These raw bytes are decoded only on demand, when a property builds a new wrapper
			/// around them.
			/// </summary>
			private byte m_auxiliaryRelays;
			private byte m_dedicatedRelays;
			private byte m_parameters;
			private byte m_status;
			private ushort m_binaryData;




			/// <summary>
			/// The setters are called by Response.ProcessResponseData in wire order. The month is
			/// stored as received in the range 0 to 11, and TimeStamp adds one.
			/// </summary>
			protected internal void SetMonth( byte month )
			{
				m_month = month;
			}

			protected internal void SetDay( byte day )
			{
				m_day = day;
			}

			protected internal void SetYear( byte year )
			{
				m_year = year;
			}

			protected internal void SetHour( byte hour )
			{
				m_hour = hour;
			}

			protected internal void SetMinute( byte minute )
			{
				m_minute = minute;
			}

			protected internal void SetSecond( byte second )
			{
				m_second = second;
			}

			protected internal void SetAuxiliaryRelays( byte auxiliaryRelays )
			{
				m_auxiliaryRelays = auxiliaryRelays;
			}

			protected internal void SetBinaryData( ushort binaryData )
			{
				m_binaryData = binaryData;
			}

			protected internal void SetDedicatedRelays( byte dedicatedRelays )
			{
				m_dedicatedRelays = dedicatedRelays;
			}

			protected internal void SetDomesticHotWaterTemp( short temp )
			{
				m_dhwTemp = temp;
			}


			/// <summary>
			/// The received byte arrives widened to int. EntryType.Unknown is passed as the
			/// fallback for codes that name no member, for example 50.
			/// </summary>
			protected internal void SetEntryType( int entryType )
			{
				this.m_entryType = (EntryType)EnumTool.Parse(
					typeof(EntryType), entryType, EntryType.Unknown );
			}

			protected internal void SetEventType( byte eventType )
			{
				m_eventType = eventType;
			}

			protected internal void SetHeaderTemp( short temp )
			{
				m_headerTemp = temp;
			}

			protected internal void SetModulationValue( short modulation )
			{
				m_modulation = modulation;
			}

			protected internal void SetOutsideAirTemp( short temp )
			{
				m_outsideAirTemp = temp;
			}
			protected internal void SetParameters( byte parameters )
			{
				m_parameters = parameters;
			}

			/// <summary>
			/// Packs three bytes into the low 24 bits of a 32-bit value, with the first argument
			/// lowest. For example, (0x01, 0x02, 0x03) gives 0x030201, and bits 24 to 31 stay zero.
			/// </summary>
			protected internal void SetRelays(
				byte relays00to07,
				byte relays08to15,
				byte relays16to23 )
			{
				UInt32 x = 0;
				x = ( x << 8 ) | relays16to23;
				x = ( x << 8 ) | relays08to15;
				x = ( x << 8 ) | relays00to07;

				m_relays = new Bits( x );
			}
			
			protected internal void SetReturnTemp( short temp )
			{
				m_returnTemp = temp;
			}

			protected internal void SetStatus( byte status )
			{
				m_status = status;
			}

			protected internal void SetSupplyTemp( short temp )
			{
				m_supplyTemp = temp;
			}

			protected internal void SetWaterSetpoint( short setpoint )
			{
				m_waterSetpoint = setpoint;
			}





			/// <summary>Returns a copy of this data log entry.</summary>

			public LogEntry Copy()
			{
				// Response.Entry hands out these clones, so a caller's entry keeps its field
				// values if the response is parsed again.
				return (LogEntry)MemberwiseClone();
			}




			/// <summary>Provides the state of the auxiliary relays.</summary>

			public AuxiliaryRelays AuxiliaryRelays
			{
				get
				{
					// A new wrapper is built on each access from the current entry type and raw
					// byte. The same holds for the other decoder properties.
					return new AuxiliaryRelays(m_entryType,m_auxiliaryRelays);
				}
			}


			/// <summary>Returned the binary data description record.</summary>

			public BinaryData BinaryData
			{
				get
				{
					return new BinaryData(m_entryType,m_binaryData);
				}
			}


			/// <summary>Provides the state of the dedicated relays.</summary>

			public DedicatedRelays DedicatedRelays
			{
				get
				{
					return new DedicatedRelays(m_entryType,m_dedicatedRelays);
				}
			}
			
			
			/// <summary>Returns the Domestic Hot Water Temperature, in degrees
			/// Fahrenheit.</summary>

			public short DHWTemp
			{
				get
				{
					return m_dhwTemp;
				}
			}


			/// <summary>Indicates the event that triggered this log entry.</summary>

			public EntryType EntryType
			{
				get
				{
					return m_entryType;
				}
			}
			
			
			/// <summary>Returns the Header Temperature, in degrees
			/// Fahrenheit.</summary>

			public short HeaderTemp
			{
				get
				{
					return m_headerTemp;
				}
			}
			
			
			/// <summary>Returns the Modulation Value, in percent.</summary>
			
			public short Modulation
			{
				get
				{
					return m_modulation;
				}
			}


			/// <summary>Returns the Outside Air Temperature, in degrees
			/// Fahrenheit.</summary>

			public short OutsideAirTemp
			{
				get
				{
					return m_outsideAirTemp;
				}
			}


			/// <summary>Provides the parameters that ties more
			/// information to the event.</summary>

			public Parameters Parameters
			{
				get
				{
					return new Parameters(m_entryType,m_parameters);
				}
			}
			
			
			public Bits Relays
			{
				get
				{
					return m_relays;
				}
			}


			/// <summary>Returns the Return Temperature, in degrees
			/// Fahrenheit.</summary>

			public short ReturnTemp
			{
				get
				{
					return m_returnTemp;
				}
			}
			

			/// <summary>Returns the boiler status at the event's time.</summary>

			public Status Status
			{
				get
				{
					return new Status(m_entryType,m_status);
				}
			}

			
			/// <summary>Returns the Supply Temperature, in degrees
			/// Fahrenheit.</summary>
			
			public short SupplyTemp
			{
				get
				{
					return m_supplyTemp;
				}
			}
			
			
			/// <summary>Returns the date and time of the event.</summary>
			
			public DateTime TimeStamp
			{
				get
				{
					// The century is the current year rounded down to a multiple of 100, with the
					// year byte added as an offset. The result therefore depends on the clock at
					// the time of the call, not at the time of the event.
					int century = DateTime.Now.Year / 100 * 100;
					
					try
					{
					return new DateTime(
						century + m_year,
						m_month + 1,	/* [0-11] is 1 one month behind Microsoft */
						m_day,
						m_hour,
						m_minute,
						m_second);
					}
					catch ( Exception )
					{
						// Any invalid field combination falls back to a DateTime of zero ticks
						// (DateTime.MinValue). This includes day 0, hour 24 or a month byte above
						// 11, so an all-zero entry lands here.
						return new DateTime(0);
					}
				}
			}
			
			
			/// <summary>Returns the Water Setpoint, in degrees Fahrenheit.</summary>
			
			public short WaterSetpoint
			{
				get
				{
					return m_waterSetpoint;
				}
			}
			

			/// <summary>
			/// Replaces the builder's contents with one logEntry element holding a child per raw
			/// field, in decimal, before any decoding. The entry type is written as its integer
			/// value, so Unknown appears as -1.
			/// </summary>
			public void WriteXml( StringBuilder xml )
			{
				if ( xml == null )
					throw new ArgumentNullException();

				// Clearing first means the builder ends up holding only this entry.
				xml.Length = 0;
				XmlWriter xmlw = XmlWriter.Create(xml);
				
				xmlw.WriteStartElement("logEntry");
				
				xmlw.WriteElementString("month",		m_month.ToString());
				xmlw.WriteElementString("day",			m_day.ToString());
				xmlw.WriteElementString("year",			m_year.ToString());
				xmlw.WriteElementString("hour",			m_hour.ToString());
				xmlw.WriteElementString("minute",		m_minute.ToString());
				xmlw.WriteElementString("second",		m_second.ToString());
				xmlw.WriteElementString("eventType",	m_eventType.ToString());
				xmlw.WriteElementString("outsideAirTemp",		m_outsideAirTemp.ToString());
				xmlw.WriteElementString("supplyTemp",	m_supplyTemp.ToString());
				xmlw.WriteElementString("modulation",	m_modulation.ToString());
				xmlw.WriteElementString("dhwTemp",		m_dhwTemp.ToString());
				xmlw.WriteElementString("returnTemp",	m_returnTemp.ToString());
				xmlw.WriteElementString("headerTemp",	m_headerTemp.ToString());
				xmlw.WriteElementString("waterSetpoint",m_waterSetpoint.ToString());
				xmlw.WriteElementString("entryType",	Convert.ToInt32(m_entryType).ToString());
				xmlw.WriteElementString("relays",	m_relays.ToString());
				
				xmlw.WriteElementString("auxilaryRelays",	m_auxiliaryRelays.ToString());
				xmlw.WriteElementString("dedicatedRelays",	m_dedicatedRelays.ToString());
				xmlw.WriteElementString("parameters",	m_parameters.ToString());
				xmlw.WriteElementString("status",		m_status.ToString());
				xmlw.WriteElementString("binaryData",	m_binaryData.ToString());


				xmlw.WriteEndElement();
				// Closing flushes the writer's buffered output into the builder. Without it the
				// text can be incomplete.
				xmlw.Close();
			}
			
			
		}


		/// <summary>
		/// Builds a fixed 12-byte request: slave, function 101, sub-function 3, command, six state
		/// bytes and CRC.
		/// </summary>
		public class Request : RequestPacket
		{
			/// <summary>
			/// Read-first form. The six zero bytes fill the place the state block takes in a
			/// read-next request, keeping the packet at 12 bytes.
			/// </summary>
			public Request( byte slave ) : base(REQUEST_PACKETLENGTH)
			{
				base.SetSlaveAddress(slave);
				base.SetFunctionCode((byte)101);
				base.AppendData((byte)3);
				base.AppendData(COMMAND_READFIRST);
				base.AppendData((byte)0,STATE_DATALENGTH);
				base.AppendCRC();
			}
			
			/// <summary>
			/// Read-next form. It sends the six state bytes from the given response so the boiler
			/// continues after that entry. A null response throws when State is read.
			/// </summary>
			public Request( byte slave, Response response ) :
			base(REQUEST_PACKETLENGTH)
			{
				base.SetSlaveAddress(slave);
				base.SetFunctionCode((byte)101);
				base.AppendData((byte)3);
				base.AppendData(COMMAND_READNEXT);
				base.AppendData(response.State);
				base.AppendCRC();
			}
			
			/// <summary>
			/// The response buffer is sized to the fixed 46-byte reply.
			/// </summary>
			public override ResponsePacket CreateResponsePacket()
			{
				return new Response(MaxResponseLength);
			}



			/// <summary>MinResponseLength is defined as 46.</summary>

			public override ushort MinResponseLength
			{
				// Minimum and maximum are both 46 (42 data bytes plus four), so only a
				// fixed-length reply is expected.
				get
				{
					return 46;
				}
			}



			/// <summary>MaxResponseLength is defined as 46.</summary>

			public override ushort MaxResponseLength
			{
				get
				{
					return 46;
				}
			}
		}



		/// <remarks>
		/// <para>
		/// A successful response does not necessarily indicate a valid
		/// log entry has been returned.  The
		/// <see cref="ReadDataLog.Response.EOL" /> property indicates
		/// if the end-of-log has been reached; in this case, the most-recent
		/// log entry is returned.
		/// </para>
		/// <para>
		/// If <see cref="ReadDataLog.Response.LogIsEmpty" /> is returned true,
		/// then the log contains no records and all fields in
		/// <see cref="ReadDataLog.Response.Entry" /> are invalid.
		/// </para>
		/// </remarks>

		public class Response : ResponsePacket
		{
			private byte m_version;
			private byte m_subFunctionCode;
			private byte m_readLogFlags;
			private ushort m_logCount;
			private LogEntry m_logentry;
			/// <summary>
			/// Allocated once and overwritten by each parse. State returns this same array, not a
			/// copy.
			/// </summary>
			private byte[] m_state;


			public Response( ushort packetlength ) : base( packetlength )
			{
				// One entry object is reused across parses, and Entry returns copies of it.
				m_logentry = new LogEntry();
				m_state = new byte[6];
			}


			protected override void OnResponseStart()
			{
			}


			protected override void OnResponseEnd()
			{
				base.OnResponseEnd();
			}


			protected override bool ProcessResponseData(
				ByteQueue rxqueue, byte[] requestdata )
			{
				// With fewer than 42 bytes queued nothing is consumed or parsed, so the fields
				// keep their earlier values and the error is recorded as a response timeout.
				if ( rxqueue.Count < RESPONSE_DATALENGTH )
				{
					base.SetError(Modbus.ModbusError.ResponseTimeout);
				}
				else
				{
					// Moves exactly 42 bytes into the packet buffer, and any further bytes stay in
					// the queue.
					for ( byte i = 0; i < RESPONSE_DATALENGTH; i++ )
						base.AppendData(rxqueue.Dequeue());
					
					// Parsing starts at offset 2 of the buffer. Counting a word as two bytes, the
					// reads cover 42 bytes: 5 header, 6 timestamp, 1 event type, 14 for seven
					// words, 1 entry type, 3 relay, 4 single-byte fields, 2 binary data and 6
					// state.
					ushort ndx = 2;

					m_version = base.GetByte(ref ndx);
					m_subFunctionCode = base.GetByte(ref ndx);
					m_readLogFlags = base.GetByte(ref ndx);
					m_logCount = base.GetWord(ref ndx);
					this.m_logentry.SetMonth(base.GetByte(ref ndx));
					this.m_logentry.SetDay(base.GetByte(ref ndx));
					this.m_logentry.SetYear(base.GetByte(ref ndx));
					this.m_logentry.SetHour(base.GetByte(ref ndx));
					this.m_logentry.SetMinute(base.GetByte(ref ndx));
					this.m_logentry.SetSecond(base.GetByte(ref ndx));
					this.m_logentry.SetEventType(base.GetByte(ref ndx));
					// The cast reinterprets the unsigned word as signed, so 0xFFF6 becomes -10.
					// The same applies to the other temperature, modulation and setpoint words.
					this.m_logentry.SetOutsideAirTemp(
						(short)base.GetWord(ref ndx));
					this.m_logentry.SetSupplyTemp(
						(short)base.GetWord(ref ndx) );
					this.m_logentry.SetModulationValue(
						(short)base.GetWord(ref ndx) );
					this.m_logentry.SetDomesticHotWaterTemp(
						(short)base.GetWord(ref ndx) );
					this.m_logentry.SetReturnTemp(
						(short)base.GetWord(ref ndx) );
					this.m_logentry.SetHeaderTemp(
						(short)base.GetWord(ref ndx) );
					this.m_logentry.SetWaterSetpoint(
						(short)base.GetWord(ref ndx) );
					this.m_logentry.SetEntryType( base.GetByte(ref ndx) );

					// form UInt32
					byte relays00to07 = base.GetByte(ref ndx);
					byte relays08to15 = base.GetByte(ref ndx);
					byte relays16to23 = base.GetByte(ref ndx);
					this.m_logentry.SetRelays(
						relays00to07, relays08to15, relays16to23 );

					this.m_logentry.SetAuxiliaryRelays(
						base.GetByte(ref ndx) );
					this.m_logentry.SetDedicatedRelays(
						base.GetByte(ref ndx) );
					this.m_logentry.SetParameters(
						base.GetByte(ref ndx) );
					this.m_logentry.SetStatus(
						base.GetByte(ref ndx) );
					this.m_logentry.SetBinaryData(
						base.GetWord(ref ndx) );

					// The final six bytes are kept opaque and sent back by the read-next Request
					// constructor.
					for ( byte i = 0; i < 6; i++ )
						m_state[i] = base.GetByte(ref ndx);
				}
				
				return !( base.HasErrors );
			}


			/// <summary>Returns the packet version, as defined by the
			/// responding boiler.</summary>
			
			public byte Version
			{
				get
				{
					return m_version;
				}
			}
			
			
			/// <summary>Returns the command that generated this response
			/// packet as described by the responding boiler.</summary>

			public byte SubFunctionCode
			{
				get
				{
					return m_subFunctionCode;
				}
			}
			
			
			/// <summary>Returns true if the packet indicates the last
			/// log entry has been returned.</summary>

			public bool EOL
			{
				get
				{
					// FLAG_EOL or FLAG_EMPTY sets EOL; FLAG_TIMESTAMP alone does not. An empty
					// log therefore also reports EOL.
					return ( ( m_readLogFlags & ( FLAG_EOL | FLAG_EMPTY ) ) != 0 );
				}
			}


			/// <summary>Returns true if the packet indicates no data resides
			/// in the data log.  Clients should check this value before
			/// accessing data.</summary>

			public bool LogIsEmpty
			{
				get
				{
					// Tests only FLAG_EMPTY. When it is set the entry fields still hold whatever
					// bytes the boiler sent.
					return ( ( m_readLogFlags & FLAG_EMPTY ) == FLAG_EMPTY );
				}
			}
			

			/// <summary>Returns the total number of log entries in the log.</summary>

			public ushort LogCount
			{
				get
				{
					// Raw word from the response header, read before any entry field.
					return m_logCount;
				}
			}
			
			
			/// <summary>Returns data log entry most-recently read.</summary>

			public LogEntry Entry
			{
				get
				{
					// Each call returns a new clone, so two calls give distinct objects.
					return m_logentry.Copy();
				}
			}
			
			
			/// <summary>Returns the encapsulated state packet.</summary>
			
			public byte[] State
			{
				get
				{
					// The array itself is returned, so changing it alters what a read-next Request
					// built from this response will send.
					return m_state;
				}
			}
		}



		/// <summary>
		/// Members are numbered by position from Event = 0 up to UVShutdownTest = 26. Explicit
		/// values then restart the count at 100, 110, 140, 143 and 150, so the unnamed codes in
		/// between parse as Unknown.
		/// </summary>
		public enum EntryType
		{
			[Description("Unknown")]	Unknown = -1,
			[Description("Event")]	Event = 0,
			[Description("No System Flow Sensed")]	NoSystemFlowSensed,
			[Description("Operate High Limit")]	OperateHighLimit,
			[Description("Setpoint Limit Exceeded")]	SetpointLimitExceeded,
			[Description("Nightime Setback1 Active")]	NightimeSetback1Active,
			[Description("Nightime Setback2 Active")]	NightimeSetback2Active,
			[Description("Nightime Setback3 Active")]	NightimeSetback3Active,
			[Description("Nightime Setback4 Active")]	NightimeSetback4Active,

			[Description("Nightime Setback 1 Expired")]	NightimeSetback1Expired,
			[Description("Nightime Setback 2 Expired")]	NightimeSetback2Expired,
			[Description("Nightime Setback 3 Expired")]	NightimeSetback3Expired,
			[Description("Nightime Setback 4 Expired")]	NightimeSetback4Expired,
			[Description("No System Flow")]			NoSystemFlow,
			[Description("Unused (13)")]	Unused13,
			[Description("Combustion Air Fail")]	CombustionAirFail,
			[Description("Induced Draft Fail")]		InducedDraftFail,
			[Description("Spill Detected")]	SpillDetected,
			/// <summary>
			/// Position 17, the code that blanks the BinaryData, Status and relay decoders and
			/// switches Parameters to decoding reset causes.
			/// </summary>
			[Description("System Reset")]	SystemReset,

			[Description("Pump Retry")]	PumpRetry,
			[Description("Pump Change")]	PumpChange,
			[Description("Outdoor Reset")]	OutdoorReset,
			[Description("Modem Failure")]	ModemFailure,
			[Description("Flame Failure")]	FlameFailure,
			[Description("High Delta Temperature")]	HighDeltaTemp,
			[Description("Fault")]	KNSeriesFault,
			[Description("Low Return Temperature")]	LowReturnTemp,
			[Description("UV Shutdown Test")]	UVShutdownTest,
			/// <summary>
			/// The explicit value restarts numbering, so IgnitionControlAlarm through PiotFanProve
			/// become 101 to 104.
			/// </summary>
			[Description("High Limit Exceeded")]	HighLimitExceeded=100,

			[Description("Ignition Control Alarm")]	IgnitionControlAlarm,
			[Description("IRI Alarm")]	IRIAlarm,
			[Description("Chamber Air Pressure")]	ChamberAirpress,
			[Description("Pilot Fan Prove Failure")]	PiotFanProve,
			[Description("Domestic Hot Water")]	DomesticHotWater=110,
			[Description("Gas Pressure")]	GasPressure,
			[Description("Stack Temperature High")]	StackTempHigh,
			[Description("Low Water Cutoff")]	LowWaterCutoff,
			[Description("Air Pressure")]	AirPressure,
			[Description("VFD")]	VarFreqDrive,

			[Description("OP Limit Mechanical")]	OPLimitMech,
			[Description("Air Pump")]	AirPump,
			[Description("OP Limit Remote")]	OPLimitRemote,
			/// <summary>
			/// OpenSensor is 119 and ShortedSensor is 120. These are the two codes for which
			/// Parameters.Decode returns a sensor name.
			/// </summary>
			[Description("Open Sensor")]	OpenSensor,
			[Description("Shorted Sensor")]	ShortedSensor,
			[Description("Limit Spare4")]	LimitSpare4,
			/// <summary>
			/// Resolves to 122, the number shown in its description.
			/// </summary>
			[Description("Contact Factory (#122)")]	BlowoutPlug,
			[Description("Air Switch Blower")]	AirSwitchBlower,

			/// <summary>
			/// FoundBoiler is 140 and LostBoiler is 141. These are the codes for which
			/// Parameters.Decode prints a boiler number.
			/// </summary>
			[Description("Found Boiler")]	FoundBoiler=140,
			[Description("Lost Boiler")]	LostBoiler,
			/// <summary>
			/// 142 has no member, and numbering resumes at 143.
			/// </summary>
			[Description("Boiler Count Changed")] BoilerCountChanged=143,
			[Description("Fail-Safe MelveNix Lost Heat Demand")]	FailSafeMelveNixLostHeatDemand,
			[Description("Fail-Safe Low Temperature Heat Demand")] FailSafeLowTempHeatDemand,
			[Description("Base Load Boiler On")]	BaseLoadBoilerOn,
			[Description("Base Load Boiler Off")]	BaseLoadBoilerOff,
			[Description("Retry Start")]	RetryStart,
			/// <summary>
			/// 149 has no member. IgnitionLockout is 150, and the members after it run to 161.
			/// </summary>
			[Description("Ignition Lockout")]	IgnitionLockout=150,
			[Description("User Interlock Tripped")]	UserInterlock,

			[Description("Blocked Flue")]	BlockedFlue,
			[Description("Blocked Inlet")]	BlockedInlet,
			[Description("Spare Interlock Tripped")]	SpareInterlock,
			[Description("IAR Communications Failure")]	IarCommFailure,
			[Description("Ignition Lockout Retry")]	IgnitionLockoutRetry,
			[Description("DHW Input Disabled")]	DhwInputDisabled,
			[Description("Blower Prove Fault")]	BlowerProveFault,
			[Description("Blower Prove Retry")]	BlowerProveRetry,
			[Description("High Limit Reset")]	HighLimitReset,
			[Description("Ignition Lockout Reset")]	IgnitionLockoutReset
		}
	}
}
