using System;

namespace LORRIRIA
{
	/// <summary>
	/// One serial port as the registry lists it: its port name and driver service.
	/// </summary>
	public class SerialPortInfo
	{
		#region Fields

		private string m_portName;
		private string m_service;

		#endregion
		#region Constructor

		public SerialPortInfo(Guid classGuid, string portName, string description, string service, string hardwareId)
		{
			m_portName = portName;
			m_service = service;
		}

		#endregion
		#region Properties

		public string PortName { get { return m_portName; } }
		public string Service { get { return m_service; } }

		#endregion
	}
}
