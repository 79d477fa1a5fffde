using System;

namespace LORRIRIA
{
	/// <summary>
	/// One serial port as the registry lists it: its device class, port name, description, driver
	/// service and hardware ID.
	/// </summary>
	public class SerialPortInfo
	{
		#region Fields

		private Guid m_classGuid;
		private string m_portName;
		private string m_description;
		private string m_service;
		private string m_hardwareId;

		#endregion
		#region Constructor

		public SerialPortInfo(Guid classGuid, string portName, string description, string service, string hardwareId)
		{
			m_classGuid = classGuid;
			m_portName = portName;
			m_description = description;
			m_service = service;
			m_hardwareId = hardwareId;
		}

		#endregion
		#region Properties

		public string PortName { get { return m_portName; } }
		public string Service { get { return m_service; } }

		#endregion
	}
}
