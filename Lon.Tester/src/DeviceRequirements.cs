using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Lon.Tester
{
	/// <summary>
	/// The devices LonTester accepts, read from DeviceRequirements.xml beside this assembly: a
	/// device matches when its self-documentation holds one of its words and its descriptors
	/// hold all of its network variables.
	/// </summary>
	public sealed class DeviceRequirements
	{
		public const string FileName = "DeviceRequirements.xml";

		/// <summary>
		/// One known device type.
		/// </summary>
		public sealed class Device
		{
			private List<string> m_selfDocWords = new List<string>();
			private List<string> m_netVars = new List<string>();

			public List<string> SelfDocWords { get { return m_selfDocWords; } }
			public List<string> NetVars { get { return m_netVars; } }
		}

		private string m_name = string.Empty;
		private List<Device> m_devices = new List<Device>();

		/// <summary>
		/// Reads the requirements file; its root's Name attribute names the product, each Device
		/// element lists SelfDocWord and NetVar elements.
		/// </summary>
		public void Load()
		{
			string path = Path.Combine(Path.GetDirectoryName(typeof(DeviceRequirements).Assembly.Location), FileName);
			XmlDocument document = new XmlDocument();
			document.Load(path);

			XmlElement root = document.DocumentElement;
			m_name = root.GetAttribute("Name");
			m_devices.Clear();
			foreach (XmlElement element in root.SelectNodes("Device"))
			{
				Device device = new Device();
				foreach (XmlNode word in element.SelectNodes("SelfDocWord"))
					device.SelfDocWords.Add(word.InnerText);
				foreach (XmlNode netVar in element.SelectNodes("NetVar"))
					device.NetVars.Add(netVar.InnerText);
				m_devices.Add(device);
			}
		}

		public string Name { get { return m_name; } }
		public List<Device> Devices { get { return m_devices; } }
	}
}
