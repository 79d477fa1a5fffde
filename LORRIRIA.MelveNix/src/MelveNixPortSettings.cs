/*
 * Port settings that add no fields of their own but wrap the base settings in an XML element named
 * after this type. SaveXml writes that child element under the given parent and lets the base
 * write inside it. LoadXml reads base values only from that child, so a parent lacking it, or a
 * null parent, leaves the current values unchanged.
 */
using System.Xml;
using LORRIRIA.Classes;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix
{
	public class MelveNixPortSettings: ModbusPortSettings
	{
		public MelveNixPortSettings()
		{
			Initialize();
		}

		public MelveNixPortSettings(MelveNixPortSettings settings): base(settings)
		{
			Initialize();
			Load(settings);
		}

        public MelveNixPortSettings(XmlNode parent)
        {
            Initialize();
            LoadXml(parent);
        }

		private void Initialize()
		{
		}

		protected override void SaveXml(XmlNode parent)
		{
			if(parent == null)return;

			XmlNode node = XmlTool.WriteNode(parent, XmlTool.NodeName(typeof(MelveNixPortSettings)), null);
			if(node != null)
			{
				base.SaveXml(node);
			}
		}

		protected override void LoadXml(XmlNode parent)
		{
			if(parent == null)return;

			XmlNode node = parent[XmlTool.NodeName(typeof(MelveNixPortSettings))];
			if(node != null)
			{
				base.LoadXml(node);
			}
		}

		public void Load(MelveNixPortSettings settings)
		{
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
	}
}
