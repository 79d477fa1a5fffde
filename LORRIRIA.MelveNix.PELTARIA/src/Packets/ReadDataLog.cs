/*
 * Reads a controller's event log over Modbus one entry at a time, using function code 0x65. A
 * Request built from only a slave address asks for the first entry. Each later Request is built
 * from the previous Response and echoes that response's six State bytes back, so replies must be
 * handled in order. Response parses the fixed 42-byte reply body into header fields, one LogEntry
 * and the State bytes, and its EOL property tells the caller when to stop. The nested Parameters,
 * Status, BinaryData and relay classes turn raw bytes of an entry into text, and the entry's
 * EntryType chooses how each one decodes.
 */
using System;
using System.Text;
using System.ComponentModel;

using LORRIRIA;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.MelveNix.PELTARIA.Packets {
	/// <summary>
	/// The framing sizes below fit together this way: a request is 12 bytes, which is slave address
	/// and function code, then 8 data bytes, then the 2-byte Modbus CRC. A response is 46 bytes,
	/// the same 4 bytes of framing around 42 data bytes. The FLAG values are masks over the
	/// read-log flags byte of a response.
	/// </summary>
	internal static class ReadDataLog {
	
		/// <summary>
		/// Size of the request data buffer
		/// </summary>
		private const byte REQUEST_DATALENGTH = 0x08;

		/// <summary>
		/// Length of the request packet
		/// </summary>
		private const byte REQUEST_PACKETLENGTH = 12;

		/// <summary>
		/// Size of the response data buffer
		/// </summary>
		private const byte RESPONSE_DATALENGTH = 42;

		/// <summary>
		/// Length of the response packet
		/// </summary>
		private const byte RESPONSE_PACKETLENGTH = 46;

		/// <summary>
		/// Command for reading the first log entry
		/// </summary>
		private const byte COMMAND_READFIRST = 0x00;

		/// <summary>
		/// Command for reading the next log entry
		/// </summary>
		private const byte COMMAND_READNEXT = 0x01;

		/// <summary>
		/// Flag indicating EOL of log has been reached
		/// </summary>
		private const byte FLAG_EOL = 0x01;

		/// <summary>
		/// Flag indicating Log is empty
		/// </summary>
		private const byte FLAG_EMPTY = 0x02;

		/// <summary>
		/// Flag indicating timestamp values are incorrect and should be
		/// set to the default value that was originally displayed on the
		/// HMI.
		/// </summary>
		private const byte FLAG_TIMESTAMP = 0x04;

		/// <summary>
		/// The state data buffer is the 6 bytes sent back to the server
		/// that was sent to the client in the response request.
		/// </summary>
		private const byte STATE_DATALENGTH = 6;

		/// <summary>
		/// Decodes the one-byte parameters field of a log entry. What the byte means depends on the
		/// entry type captured at construction, and entry types that Decode does not handle yield
		/// an empty string.
		/// </summary>
		public class Parameters {

			/// <summary>
			/// Numbered from 1. Decode passes Unknown as the fallback for a parameter byte with no
			/// matching member.
			/// </summary>
			private enum SensorValues {
				Unknown	= -1,
				Outside	=	1,
				Supply	=	2,	
				Return	=	3,	
				Header	=	4,
			}

			/// <summary>
			/// The values serve as bit indexes into the system reset parameter byte. Positions 2
			/// and 5 have no member, so they are never reported.
			/// </summary>
			private enum SystemResetBits : byte {
				[Description("Brown Out")]		 BrownOut	=	0x00,
				[Description("Power On")]		 PowerOn	=	0x01,
				[Description("WatchDog Timer")] Watchdog	=	0x03,
			 	[Description("Code")] 			 Code			=	0x04,
			 	[Description("Stack Underflow")] StackUnderflow	=	0x06,
			 	[Description("Stack Overflow")]	StackOverflow	=	0x07
			}

			/// <summary>
			/// Entry type of the owning log entry, which picks the branch taken in Decode.
			/// </summary>
			private EntryType	m_errorcode;
			private byte				m_data;

			/// <summary>
			/// Constructor 
			/// </summary>		
			/// <param name="errorcode">The error code</param>
			/// <param name="data">The parameter data</param>
			protected internal Parameters(EntryType errorcode, byte data) {
				m_errorcode		=	errorcode;
				m_data			=	data;
			}

			/// <summary>
			/// <para>Decodes the parameter data associated with the event.</para>
			/// </summary>
			public string Decode() {
				StringBuilder result	 = new StringBuilder();
				
				switch (m_errorcode) {
					case EntryType.SystemReset:
						// The XOR with 0x1F inverts bits 0 through 4 before testing, so within
						// those positions a cleared bit is reported and a set bit is not. Bits 6
						// and 7 are tested as received. Example: 0x1E becomes 0x01, leaving only
						// bit 0, which is Brown Out.
						Bits data	=	new Bits((ulong)(m_data ^ 0x1F));
						Array bits	=	EnumTool.GetValues(typeof(SystemResetBits));

						bool	isFirst =	true;

						// Joins the descriptions of every set reset bit with '+'. isFirst keeps
						// the separator off the front, so a single match has no '+' at all.
						foreach (object obj in bits) {
							SystemResetBits bit = (SystemResetBits)obj;
							if (data[bit]) {
								if (!isFirst) result.Append('+');
								result.Append(EnumTool.GetDescription(bit));
								isFirst = false;
							}
						}
						break;
					case EntryType.OpenSensor:
					case EntryType.ShortedSensor:
						// Open and shorted sensor entries carry a sensor number in the byte. A
						// number outside 1 to 4 takes the Unknown fallback.
						SensorValues sensor = (SensorValues)EnumTool.Convert(m_data, typeof(SensorValues), SensorValues.Unknown);
						result.Append(EnumTool.GetDescription(sensor));
						break;

					case EntryType.FoundBoiler:
					case EntryType.LostBoiler:					
						// Boiler entries carry a boiler number, so a byte of 3 gives "Boiler #3".
						result.AppendFormat("Boiler #{0}", m_data);
						break;
				}

				return result.ToString();
			}

			/// <summary>
			/// Raw value of the parameter field
			/// </summary>
			public byte RawValue { get { return m_data; } }
		}

		/// <summary>
		/// Decodes the status byte of a log entry. Only Event entries are decoded; every other
		/// entry type returns an empty string.
		/// </summary>
		public class Status {
			/// <summary>
			/// The values match the high nibble of the status byte. Nibble values 8, 9 and 11 to 15
			/// have no member and take the Invalid fallback, described as Unknown Status.
			/// </summary>
			private enum EventValues {
				[Description("Unknown Status")]	Invalid	= -1,
				[Description("No Call for Heat")]	NC			=	0,
				[Description("Heat Demand")]				HD			=	1,
				[Description("Remote Modulation 4-20ma")]RM		=	2,
				[Description("High Fire")] 					HF			=	3,
				[Description("Low Fire")] 					T1			=	4,
				[Description("Mid-Low Fire")]				T2			=	5,
				[Description("Mid-High Fire")] 			T3			=	6,
				[Description("Modbus Command MelveNix")] HT			=	7,
				[Description("DHW Demand")]					DHW			= 10,

			}

			private EntryType	m_errorcode;
			private byte				m_data;
					
			/// <summary>
			/// Constructor 
			/// </summary>		
			/// <param name="errorcode">The error code</param>
			/// <param name="data">The parameter data</param>
			protected internal Status(EntryType errorcode, byte data) {
				m_errorcode		=	errorcode;
				m_data			=	data;
			}

			public string Decode() {
				switch (m_errorcode) {
					case EntryType.Event: 
						// Only the upper four bits carry the state, so 0x35 shifts down to 3,
						// which is High Fire. The low nibble is ignored here.
						byte value		= (byte)((m_data >> 4) & 0x0F);
						EventValues state	= (EventValues)EnumTool.Convert(value, typeof(EventValues), EventValues.Invalid);
						return EnumTool.GetDescription(state);
				}
				return "";
			}

			/// <summary>
			/// Raw value of the parameter field
			/// </summary>
			public ushort RawValue {
				// Widens the stored byte to ushort, so the value never exceeds 255.
				get { return m_data;}
			}
		}

		/// <summary>
		/// Decodes the 16-bit binary data word of Event entries into a comma-separated list of the
		/// outputs whose bits are set. Other entry types give an empty string.
		/// </summary>
		public class BinaryData {

			/// <summary>
			/// Bit indexes 4 and 7 of the word. No other bit is reported, so a word of 0x0001
			/// decodes to an empty string.
			/// </summary>
			private enum EventBits : byte {
				[Description("Main Valve")] MainValve = 4,
				[Description("Blower")]	Blower = 7
			}

			private EntryType	m_errorcode;
			private ushort			m_data;
					
			/// <summary>
			/// Constructor 
			/// </summary>		
			/// <param name="errorcode">The error code</param>
			/// <param name="data">The parameter data</param>
			protected internal BinaryData(EntryType errorcode, ushort data) {
				m_errorcode		=	errorcode;
				m_data			=	data;
			}

			public string Decode() {
				StringBuilder result	 = new StringBuilder(100);
				
				switch (m_errorcode) {
					case EntryType.Event: 
						Bits data	=	new Bits(m_data);
						Array bits	=	EnumTool.GetValues(typeof(EventBits));

						bool	isFirst =	true;

						foreach (object obj in bits) {
							EventBits bit = (EventBits)obj;
							if (data[bit]) {
								if (!isFirst) result.Append(',');
								result.Append(EnumTool.GetDescription(bit));
								isFirst = false;
							}
						}
						break;
				}
				return result.ToString();
			}

			/// <summary>
			/// Raw value of the parameter field
			/// </summary>
			public ushort RawValue {
				get { return m_data;}
			}
		}

		/// <summary>
		/// Decodes the auxiliary relay byte of Event entries in the same way as BinaryData, testing
		/// bit indexes 1 and 2.
		/// </summary>
		public class AuxiliaryRelays {
			private enum RelayBits : byte {
				[Description("Bypass/DHW Pump")] BypassDhwPump	 =		1,
				[Description("Damper")]	 			Damper   = 		2,
			}

			private EntryType	m_errorcode;
			private byte			m_data;
					
			/// <summary>
			/// Constructor 
			/// </summary>		
			/// <param name="errorcode">The error code</param>
			/// <param name="data">The parameter data</param>
			protected internal AuxiliaryRelays(EntryType errorcode, byte data) {
				m_errorcode		=	errorcode;
				m_data			=	data;
			}

			public string Decode() {
				StringBuilder result	 = new StringBuilder(100);
				
				switch (m_errorcode) {
					case EntryType.Event: 
						Bits data	=	new Bits(m_data);
						Array bits	=	EnumTool.GetValues(typeof(RelayBits));

						foreach (object obj in bits) {
							RelayBits bit = (RelayBits)obj;
							if (data[bit]) {
								// Adding the separator whenever the builder already holds text has
								// the same effect as the isFirst flag used in the other decoders.
								if (result.Length > 0) result.Append(',');
								result.Append(EnumTool.GetDescription(bit));
							}
						}
						break;
				}
				return result.ToString();
			}

			/// <summary>
			/// Raw value of the parameter field
			/// </summary>
			public byte RawValue {
				get { return m_data;}
			}
		}

		/// <summary>
		/// Uses the same scheme as AuxiliaryRelays for the dedicated relay byte, testing bit
		/// indexes 0 and 2. Bit 1 and the bits above 2 are not reported.
		/// </summary>
		public class DedicatedRelays {
			private enum RelayBits : byte {
				[Description("Local Pump")]LocalPump	 = 0x00,
				[Description("Alarm")] 			 Alarm		 = 0x02,
			}

			private EntryType	m_errorcode;
			private byte			m_data;
					
			/// <summary>
			/// Constructor 
			/// </summary>		
			/// <param name="errorcode">The error code</param>
			/// <param name="data">The parameter data</param>
			protected internal DedicatedRelays(EntryType errorcode, byte data) {
				m_errorcode		=	errorcode;
				m_data			=	data;
			}

			public string Decode() {
				StringBuilder result	 = new StringBuilder(100);
				
				switch (m_errorcode) {
					case EntryType.Event: 
						Bits data	=	new Bits(m_data);
						Array bits	=	EnumTool.GetValues(typeof(RelayBits));

						foreach (object obj in bits) {
							RelayBits bit = (RelayBits)obj;
							if (data[bit]) {
								if (result.Length > 0) result.Append(',');
								result.Append(EnumTool.GetDescription(bit));
							}
						}
						break;
				}
				return result.ToString();
			}

			/// <summary>
			/// Raw value of the parameter field
			/// </summary>
			public byte RawValue {
				get { return m_data;}
			}
		}

		/// <summary>
		/// Entry type codes of a log entry. SetEntryType passes Unknown as the fallback for codes
		/// not listed, and the member chosen decides which branch each decoder class takes. The
		/// codes are not contiguous; for example, nothing is defined between 0x18 and 0x64.
		/// </summary>
		public enum EntryType {
			[Description("Unknown")]							Unknown				 = -1,
			[Description("Event")]								Event					=	0x00,
			[Description("No System Flow Sensed")]				NoSystemFlowSensed	= 0x01,
			[Description("Operate High Limit")]				OperateHighLimit		= 0x02,
			[Description("Setpoint Limit Exceeded")]			SetpointLimitExceeded= 0x03,
			[Description("Nightime Setback1 Active")]			NightimeSetback1Active = 0x04,
			[Description("Nightime Setback2 Active")]			NightimeSetback2Active = 0x05,
			[Description("Nightime Setback3 Active")]			NightimeSetback3Active = 0x06,
			[Description("Nightime Setback4 Active")]			NightimeSetback4Active = 0x07,
			[Description("Nightime Setback 1 Expired")]		NightimeSetback1Expired = 0x08,
			[Description("Nightime Setback 2 Expired")]		NightimeSetback2Expired = 0x09,
			[Description("Nightime Setback 3 Expired")]		NightimeSetback3Expired = 0x0A,
			[Description("Nightime Setback 4 Expired")]		NightimeSetback4Expired = 0x0B,
			[Description("No System Flow")]						NoSystemFlow		= 0x0C,
			[Description("Unused (13)")]								Unused13				= 0x0D,
			[Description("Combustion Air Fail")]				CombustionAirFail	= 0x0E,
			[Description("Induced Draft Fail")]				InducedDraftFail	= 0x0F,
			[Description("Spill Detected")]						SpillDetected		= 0x10,
			[Description("System Reset")]							SystemReset			= 0x11,
			[Description("Pump Retry")]							PumpRetry			= 0x12,
			[Description("Pump Change")]							PumpChange			= 0x13,
			[Description("Outdoor Reset")]						OutdoorReset		= 0x14,
			[Description("Modem Failure")]						ModemFailure		= 0x15,
			[Description("Flame Failure")]						FlameFailure		= 0x16,
			[Description("Sensor Failure")]						SensorFailure		= 0x17,
			[Description("System Fault")]							KNSeriesFault		= 0x18,
			[Description("High Limit Exceeded")]				HighLimitExceeded = 0x64,
			[Description("Ignition Circuit Alarm")]			IgnitionCircuitAlarm= 0x65,
			[Description("IRI Alarm")]								IRIAlarm				= 0x66,
			[Description("Chamber Air Pressure")]				ChamberAirpress	= 0x67,
			[Description("Contact Factory (#104)")]		FlashCallService	= 0x68,
			[Description("Spare 3 Interlock")]				LimitSpare3			= 0x6E,
			[Description("Gas Pressure")]							GasPressure			= 0x6F,
			[Description("No Local Flow Sensed")]			NoLocalFlowSensed	= 0x70,
			[Description("Low Water Cutoff")]					LowWaterCutoff		= 0x71,
			[Description("Air Pressure")]							AirPressure			= 0x72,
			[Description("VFD")]										VarFreqDrive		= 0x73,
			[Description("OP Limit Mechanical")]				OPLimitMech			= 0x74,
			[Description("Air Pump")]								AirPump				= 0x75,
			[Description("OP Limit Remote")]					OPLimitRemote		= 0x76,
			[Description("Open Sensor")]							OpenSensor			= 0x77,
			[Description("Shorted Sensor")]						ShortedSensor		= 0x78,
			[Description("Limit Spare4")]							LimitSpare4			= 0x79,
			[Description("Contact Factory (#122)")]		BlowoutPlug			= 0x7A,
			[Description("Found Boiler")]							FoundBoiler			= 0x8C,
			[Description("Lost Boiler")]							LostBoiler			= 0x8D,
			[Description("Boiler Count Changed")]			BoilerCountChanged= 0x8F,
			[Description("Fail-Safe MelveNix Lost Heat Demand")] FailSafeMelveNixLostHeatDemand = 0x90,
			[Description("Fail-Safe Low Temperature Heat Demand")] FailSafeLowTempHeatDemand = 0x91,
			[Description("Fail-Safe BMS Lost Heat Demand")] FailSafeBmsLostHeatDemand = 0x92,
			[Description("Ignition Lockout")]					IgnitionLockout	= 0x96,
			[Description("User Interlock Tripped")]		UserInterlock		= 0x97,
			[Description("Blocked Flue")]							BlockedFlue			= 0x98,
			[Description("Blocked Inlet")]						BlockedInlet		= 0x99,
			[Description("Spare Interlock Tripped")]		SpareInterlock		= 0x9A,
			[Description("IAR Communications Failure")]	IarCommFailure		= 0x9B,
			[Description("Ignition Lockout Retry")]		IgnitionLockoutRetry= 0x9C,
			[Description("DHW Input Disabled")]				DhwInputDisabled	= 0x9D,
			[Description("Blower Prove Fault")]				BlowerProveFault	= 0x9E,
			[Description("Blower Prove Retry")]				BlowerProveRetry	= 0x9F,
			[Description("High Limit Reset")]				HighLimitReset		= 0xA0,
			[Description("Ignition Lockout Reset")]		IgnitionLockoutReset= 0xA1,
		}

		/// <summary>
		/// Holds one log record. Response fills it through the protected internal setters in wire
		/// order. Readers get raw numbers for the temperatures and modulation, and for the packed
		/// fields they get decoder objects that are built fresh on each property read.
		/// </summary>
		public class LogEntry {
			private byte						m_month;
			private byte						m_day;
			private byte						m_year;
			private byte						m_hour;
			private byte						m_minute;
			private byte						m_second;
			private byte						m_iar;
			private short						m_outsideAirTemp;
			private short						m_supplyTemp;
			private short						m_modulation;
			private short						m_dhwTemp;
			private short						m_returnTemp;
			private short						m_headerTemp;
			private	short						m_waterSetpoint;
			private EntryType				m_entryType;
			private Bits						m_relays;
			private byte						m_auxiliaryRelays;
			private byte						m_dedicatedRelays;
			private byte						m_parameters;
			private byte						m_status;
			private ushort					m_binaryData;
			
			/// <summary>
			/// The month is stored as received. TimeStamp adds 1 to it, so the device's month byte
			/// counts from 0.
			/// </summary>
			protected internal void SetMonth(byte month){m_month=month;}
			protected internal void SetDay(byte day){m_day=day;}
			protected internal void SetYear(byte year) {m_year=year;}
			protected internal void SetHour(byte hour) {m_hour = hour;}
			protected internal void SetMinute(byte minute) {m_minute = minute;}
			protected internal void SetSecond(byte second) {m_second = second;}
			protected internal void SetAuxiliaryRelays(byte auxiliaryRelays)	{m_auxiliaryRelays = auxiliaryRelays;}
			protected internal void SetBinaryData(ushort binaryData)					{m_binaryData	=	binaryData;}
			protected internal void SetDedicatedRelays(byte dedicatedRelays)	{m_dedicatedRelays = dedicatedRelays;}
			protected internal void SetDomesticHotWaterTemp(short temp)				{m_dhwTemp=temp;}
			protected internal void SetEntryType(int entryType)					{m_entryType=(EntryType)EnumTool.Parse(typeof(EntryType),entryType,EntryType.Unknown);}
			protected internal void SetHeaderTemp(short temp)								{m_headerTemp=temp;}
			protected internal void SetIAR(byte iar)														{m_iar=iar;}
			protected internal void SetModulationValue(short modulation)							{m_modulation=modulation;}
			protected internal void SetOutsideAirTemp(short temp)										{m_outsideAirTemp=temp;}
			protected internal void SetParameters(byte parameters)									{m_parameters = parameters;}
			/// <summary>
			/// Packs three relay bytes into one 24-bit value, with the first argument lowest. Bytes
			/// 0x01, 0x02 and 0x03 give 0x030201.
			/// </summary>
			protected internal void SetRelays(byte relays00to07, byte relays08to15, byte relays16to23) {
				uint	data	=	0;
				data =	data << 8 | relays16to23;
				data =	data << 8 | relays08to15;
				data =	data << 8 | relays00to07;
							
				m_relays = new Bits(data);
				}
			protected internal void SetReturnTemp(short temp)								{m_returnTemp=temp;}
			protected internal void SetStatus(byte status)									{m_status = status;}
			protected internal void SetSupplyTemp(short temp)								{m_supplyTemp=temp;}
			protected internal void SetWaterSetpoint(short setpoint)					{	m_waterSetpoint=setpoint;}

			/// <summary>
			/// Copies this LogEntry object
			/// </summary>
			public LogEntry	Copy() {
				// MemberwiseClone makes a shallow copy: the value fields are duplicated, and the
				// m_relays reference is shared if Bits is a reference type.
				return (LogEntry)MemberwiseClone();
			}

			/// <summary>
			/// Each decoder property builds a new object from the current entry type and raw field.
			/// Because of this, a decoder obtained after a setter call reflects the new values.
			/// </summary>
			public AuxiliaryRelays AuxiliaryRelays	{get {return new AuxiliaryRelays(m_entryType, m_auxiliaryRelays);}}
			public BinaryData BinaryData						{get {return new BinaryData(m_entryType, m_binaryData);} }
			public DedicatedRelays DedicatedRelays	{get {return new DedicatedRelays(m_entryType, m_dedicatedRelays);} }
			public EntryType EntryType							{get {return m_entryType;} }
			public byte IAR																	{get {return m_iar;}}
			public short Modulation													{get {return m_modulation;}}
			public short OutsideAirTemp											{get {return m_outsideAirTemp;}}
			public Parameters Parameters										{get {return new Parameters(m_entryType, m_parameters);} }
			public Bits Relays															{get {return m_relays;} }
			public short ReturnTemp													{get {return m_returnTemp;} }
			public Status Status															{get {return new Status(m_entryType, m_status);} }
			public short SupplyTemp													{get {return m_supplyTemp;}}
			
			public DateTime TimeStamp {
				get {
					//
					// Get the century.  This should work until 2100
					//
					int		century	=	(DateTime.Now.Year / 100) * 100;

					// Two-digit years are placed in the current century, so a year byte of 23 read
					// during 2000 to 2099 becomes 2023. The month byte is zero-based, so 11 is
					// December.
					DateTime timeStamp;

					//
					// Buildup a datetime object
					//
					try {
						// The DateTime constructor throws for out-of-range parts, such as a month
						// byte of 12 (month 13) or a day of 0. The catch then returns DateTime(0),
						// midnight on 1 January 0001.
						timeStamp = new DateTime(
							century + m_year,
							m_month + 1,
							m_day,
							m_hour,
							m_minute,
							m_second);
					} catch (Exception) {
							//
							// Return a "no's" valid date object
							//
							timeStamp = new DateTime(0);
					}
		
					return timeStamp;
				}
			}
		
			public short WaterSetpoint													{	get {return m_waterSetpoint;}}			

		}
		/// <summary>
		/// Builds the 12-byte read-log request. The first constructor starts the walk, and the
		/// second continues it from a previous response.
		/// </summary>
		public class Request : RequestPacket{
			/// <summary>
			/// <para>Creates a new request to read the first entry in the log</para>
			/// </summary>
			/// <param name="slave">Modbus network address of the slave</param>
			public Request(byte slave) : base(REQUEST_PACKETLENGTH) {
		
				//
				// Set the slave and function code for this request
				//		
				SetSlaveAddress(slave);
				// Both constructors send function code 0x65 followed by the same leading data byte
				// 0x03. They differ only in the command byte and the six bytes after it.
				SetFunctionCode(0x65);

				
				AppendData(0x03);
				AppendData(ReadDataLog.COMMAND_READFIRST);
				// Pads with six zeros so the data stays at REQUEST_DATALENGTH: 1 + 1 + 6 = 8
				// bytes. This matches the next-entry form, where these six bytes carry the state.
				AppendData(0x00, REQUEST_DATALENGTH - 2);
						
				AppendCRC();
			}

			/// <summary>
			/// <para>Creates a new request to read the next entry in the log based on the result in the Response object.</para>
			/// </summary>
			/// <param name="slave">Modbus network address of the slave</param>
			/// <param name="response">Response from the data logger from a prior request for the first or next entry</param>
			public Request(byte slave, Response response) : base(REQUEST_PACKETLENGTH) {

				//
				// Set the slave and function code for this request
				//		
				SetSlaveAddress(slave);
				SetFunctionCode(0x65);

				AppendData(0x03);
				AppendData(ReadDataLog.COMMAND_READNEXT);
				// Echoes the previous response's six State bytes, bringing the data to the same 8
				// bytes as the first request. A response whose parse failed still holds six zero
				// bytes here, and a null response throws on this access.
				AppendData(response.State);

				AppendCRC();
			}		

			/// <summary>
			/// The response buffer is sized to MaxResponseLength, which is 46 bytes.
			/// </summary>
			public override ResponsePacket CreateResponsePacket() {		return new Response(MaxResponseLength);}
			

			/// <summary>
			/// Minimum and maximum are both 46, so every reply is handled as fixed length.
			/// </summary>
			public override ushort MinResponseLength { get {return RESPONSE_PACKETLENGTH;}}
			public override ushort MaxResponseLength { get { return RESPONSE_PACKETLENGTH; } }
		}

		/// <summary>
		/// Parses one read-log reply into header fields, a LogEntry and the state bytes.
		/// </summary>
		public class Response : ResponsePacket {
			private byte					m_version;
			private byte					m_subFunctionCode;
			private byte					m_readLogFlags;
			private ushort				m_logCount;
			private LogEntry			m_logentry;
			/// <summary>
			/// The six bytes the device returns at the end of the reply. Request(slave, response)
			/// sends them back to get the following entry.
			/// </summary>
			private byte[]				m_state;

			/// <summary>
			/// <para>Creates a new response packet</para>
			/// </summary>
			public Response(ushort packetlength) : base(packetlength) {
				// Both objects are allocated once here and written by ProcessResponseData. The
				// state array starts as six zero bytes.
				m_logentry	= new LogEntry();
				m_state			=	new byte[STATE_DATALENGTH];			
			}

			protected override void OnResponseStart() {}

			protected override void OnResponseEnd() {
				base.OnResponseEnd();

			}

			protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata) {
					
				// With fewer than 42 bytes queued the reply is incomplete. The packet is marked
				// with ResponseTimeout and no fields are read, so they keep their zero defaults.
				if (rxqueue.Count < RESPONSE_DATALENGTH) {
					SetError(ModbusError.ResponseTimeout);
				} else {

					//
					// Copy the data from the receive queue to the response data array for
					// logging purposes
					//				
					for (byte index = 0; index < RESPONSE_DATALENGTH; index++) 
						AppendData(rxqueue.Dequeue());

					//
					// Build a new log entry object
					//
					ushort	i	=	2;
					
					// Parsing starts at index 2, skipping the two leading bytes of the packet
					// buffer. The reads below consume 3 + 2 + 6 + 1 + 14 + 1 + 3 + 4 + 2 + 6 = 42
					// bytes, exactly RESPONSE_DATALENGTH. Adding or resizing a field therefore
					// means changing that constant and the packet length together.
					m_version					=	GetByte(ref i);
					m_subFunctionCode	=	GetByte(ref i);									
					m_readLogFlags		=	GetByte(ref i);
					m_logCount				=	GetWord(ref i);
					m_logentry.SetMonth(GetByte(ref i));
					m_logentry.SetDay(GetByte(ref i));
					m_logentry.SetYear(GetByte(ref i));
					m_logentry.SetHour(GetByte(ref i));
					m_logentry.SetMinute(GetByte(ref i));
					m_logentry.SetSecond(GetByte(ref i));
					m_logentry.SetIAR(GetByte(ref i));
					// Temperatures, modulation and setpoint arrive as 16-bit words and are cast to
					// short, so a word of 0xFFF6 reads as -10.
					m_logentry.SetOutsideAirTemp((short)GetWord(ref i));
					m_logentry.SetSupplyTemp((short)GetWord(ref i));
					m_logentry.SetModulationValue((short)GetWord(ref i));
					m_logentry.SetDomesticHotWaterTemp((short)GetWord(ref i));
					m_logentry.SetReturnTemp((short)GetWord(ref i));
					m_logentry.SetHeaderTemp((short)GetWord(ref i));
					m_logentry.SetWaterSetpoint((short)GetWord(ref i));		
					// The entry type byte decides how Parameters, Status, BinaryData and the relay
					// decoders interpret the bytes that follow it.
					m_logentry.SetEntryType(GetByte(ref i));
					byte byte1	=	GetByte(ref i);
					byte byte2	=	GetByte(ref i);
					byte byte3	=	GetByte(ref i);
					// The relay bytes are read lowest first, matching the order of the SetRelays
					// arguments.
					m_logentry.SetRelays(byte1,byte2,byte3);
					m_logentry.SetAuxiliaryRelays(GetByte(ref i));
					m_logentry.SetDedicatedRelays(GetByte(ref i));
					m_logentry.SetParameters(GetByte(ref i));
					m_logentry.SetStatus(GetByte(ref i));
					// The binary data word is the last field of the entry. The six state bytes
					// that follow it end the 42-byte body.
					m_logentry.SetBinaryData(GetWord(ref i));
					
					//
					// Read the state variables
					//
					for (byte index = 0; index < STATE_DATALENGTH; index++)
						m_state[index]	=	GetByte(ref i);
				}
				// Reports success as the absence of recorded errors, so a short queue makes this
				// return false.
				return (!HasErrors);
			}
						
			public byte Version										{get {return m_version;} }
			public byte SubFunctionCode						{get { return m_subFunctionCode; } }
			/// <summary>
			/// EOL is true when either the end-of-log or the empty-log flag is set, so a loop that
			/// stops on EOL also stops on an empty log. LogIsEmpty tests the empty flag alone. With
			/// flags 0x02 both are true; with 0x01 only EOL is true.
			/// </summary>
			public bool EOL												{get {return ((m_readLogFlags & (FLAG_EOL | FLAG_EMPTY)) != 0);}}
			public bool LogIsEmpty								{get {return ((m_readLogFlags & FLAG_EMPTY) == FLAG_EMPTY);}}
			public ushort LogCount								{get {return m_logCount;}}
			/// <summary>
			/// Returns a new shallow copy on each read.
			/// </summary>
			public LogEntry Entry									{get {return m_logentry.Copy();}}
			/// <summary>
			/// Returns the stored array itself rather than a copy, so changing its contents changes
			/// what a following Request built from this response sends.
			/// </summary>
			public byte[] State 									{get {return m_state;}}

		}
	}
}
