/*
 * Holds the port settings for MelveNix and reads and writes them as XML. Everything is stored
 * inside one child node named after this type, and the base Modbus properties are nested within
 * that node. Copying goes through the copy constructor, which loads the base values again after
 * the base constructor has run.
 */
using System.IO.Ports;
using System.Xml;


namespace LORRIRIA.MelveNix
{
	#region Class MelveNixPortSettings
	public class MelveNixPortSettings : LORRIRIA.Modbus.ModbusPortSettings
	{
        #region Constructors
        public MelveNixPortSettings() 
		{
			Initialize();
		}

		/// <summary>
		/// The base copy constructor runs first, then Load copies the base values a second time
		/// through the public path.
		/// </summary>
		public MelveNixPortSettings(MelveNixPortSettings settings) : base(settings)
		{
			Initialize();
			Load(settings);
		}

		/// <summary>
		/// If the parent lacks this type's node, nothing is read and the defaults remain.
		/// </summary>
		public MelveNixPortSettings(XmlNode parent) 
		{
			Initialize();
			LoadXml(parent);
		}
		#endregion

		#region Implementation
		private void Initialize()
		{
		}
		#endregion

		#region Methods
		#region Virtual
		protected override void SaveXml(XmlNode parent) 
		{
			if (parent == null) return;
			
			// Creates the wrapper node first; base properties are written as its children, so
			// LoadXml must look for the same wrapper.
			XmlNode node = XmlTool.WriteNode(parent, XmlTool.NodeName(typeof(MelveNixPortSettings)), null);
			if (node != null) 
			{
				// Save Base ModbusPortSettings properties
				base.SaveXml(node);
			}
		}
		protected override void LoadXml(XmlNode parent) 
		{
			if (parent == null) return;

			// A missing wrapper node is skipped silently rather than treated as an error.
			XmlNode node = parent[XmlTool.NodeName(typeof(MelveNixPortSettings))];
			if (node != null) 
			{
				// Load Base ModbusPortSettings properties
				base.LoadXml(node);
			}
		}
		#endregion
		#region Public

		public void Load(MelveNixPortSettings settings)
		{
			// Load ModbusPortSettings Settings
			base.Load(settings);
		}

		public void Load(XmlNode parent)
		{
			LoadXml(parent);
		}

		public void Save(XmlNode parent)
		{
			SaveXml(parent);
		}

		public MelveNixPortSettings Copy()
		{
			return new MelveNixPortSettings(this);
		}
		#endregion		
		#endregion
	}
	#endregion
}
