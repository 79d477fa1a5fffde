/*
 * Builds a name-sorted catalogue of data point definitions from an XML resource named after this
 * type's full name. Construction reads the same document in two passes: first the named bit sets,
 * then the data point elements. Each data point can expand into several entries, one per repeated
 * member and one per bit of the bit set it references. Elements that fail to parse, or whose key
 * is already taken, are dropped by per-node catch blocks instead of stopping the load. Callers
 * read the finished list by position, by name, or by enumerating it in name order.
 */
namespace MelveNixControlPro
{
   public class NewDataPointInfoList : System.Collections.Generic.IEnumerable<NewDataPointInfoList.DataPointInfo>, System.Collections.IEnumerable
   {
      /// <summary>
      /// All loading happens here, so a constructed instance is already fully populated and exposes
      /// no way to change it.
      /// </summary>
      public NewDataPointInfoList()
      {
         this.Load();
      }

      #region Interface: System.Collections.Generic.IEnumerable<DataPointInfo>

      /// <summary>
      /// Enumerates values of the sorted list, so entries come out in key (name) order rather than
      /// XML order.
      /// </summary>
      System.Collections.Generic.IEnumerator<MelveNixControlPro.NewDataPointInfoList.DataPointInfo> System.Collections.Generic.IEnumerable<DataPointInfo>.GetEnumerator()
      {
         return m_dataPointInfoList.Values.GetEnumerator();
      }

      #endregion
      #region Interface: System.Collections.IEnumerable

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
      {
         return m_dataPointInfoList.Values.GetEnumerator();
      }

      #endregion

      #region Data Members

      /// <summary>
      /// Bit sets keyed by their name attribute; they are only needed while loading data points,
      /// which look them up by the bits attribute.
      /// </summary>
      private DataPointBitsList m_dataPointBitsList = new DataPointBitsList();
      /// <summary>
      /// SortedList keyed by entry name using the default string comparer, which also defines the
      /// order used by the int indexer.
      /// </summary>
      private DataPointInfoList m_dataPointInfoList = new DataPointInfoList();

      #endregion
      #region Load

      /// <summary>
      /// A node with no name throws inside the DataPointBits constructor. A second node with an
      /// existing name makes Add throw. Both are caught, so such nodes are skipped and the first
      /// definition of a name wins.
      /// </summary>
      private void LoadDataPointBits(System.Xml.XmlDocument xml)
      {
         System.Xml.XmlNode parent = xml.DocumentElement;
         System.Xml.XmlNodeList dataPointBitsNodes = parent.SelectNodes("DataPointBitsList/DataPointBits");

         foreach (System.Xml.XmlNode node in dataPointBitsNodes)
         {
            try
            {
               DataPointBits dataPointBits = new DataPointBits(node);
               m_dataPointBitsList.Add(dataPointBits.Name, dataPointBits);
            }
            catch (System.Exception) { }
         }
      }

      private void LoadDataPoints(System.Xml.XmlDocument xml)
      {
         System.Xml.XmlNode parent = xml.DocumentElement;
         System.Xml.XmlNodeList dataPointInfoNodes = parent.SelectNodes("DataPointList/DataPoint");

         foreach (System.Xml.XmlNode node in dataPointInfoNodes)
         {
            try
            {
               // One XML node can yield many entries: memberCount copies, each multiplied by the
               // number of bits in the referenced set.
               System.Collections.Generic.List<DataPointInfo> dataPointInfoList = DataPointInfo.Load(node, m_dataPointBitsList);

               foreach (DataPointInfo dataPointInfo in dataPointInfoList)
               {
                  // A name already in the list makes Add throw, which leaves this inner loop.
                  // Entries of this node added before it stay, and later ones from the same node
                  // are lost.
                  m_dataPointInfoList.Add(dataPointInfo.Name, dataPointInfo);
               }
            }
            catch (System.Exception) { }
         }
      }

      private void Load()
      {
         // For example, the resource name here is "MelveNixControlPro.NewDataPointInfoList.xml".
         string resource = string.Format("{0}.xml", this.GetType().FullName);
         System.Xml.XmlDocument xml = LORRIRIA.XmlTool.LoadXmlResource(resource);

         // Bit sets must be loaded first, because LoadDataPoints resolves each point's bits
         // attribute against m_dataPointBitsList.
         this.LoadDataPointBits(xml);
         this.LoadDataPoints(xml);
      }

      #endregion
      #region Public Properties

      public int Count { get { return m_dataPointInfoList.Count; } }

      /// <summary>
      /// Positional access over the name-sorted values; an index outside 0..Count-1 throws
      /// ArgumentOutOfRangeException.
      /// </summary>
      public DataPointInfo this[int index] { get { return m_dataPointInfoList.Values[index]; } }

      /// <summary>
      /// An unknown name throws KeyNotFoundException rather than returning null.
      /// </summary>
      public DataPointInfo this[string name] { get { return m_dataPointInfoList[name]; } }

      #endregion

      #region Class: DataPointBits

      /// <summary>
      /// A named group of bit definitions, keyed by bit number. A data point that references it is
      /// split into one entry per bit.
      /// </summary>
      public class DataPointBits
      {
         /// <summary>
         /// The parameterless form gives an empty set (Count 0), which DataPointInfo.Load uses when
         /// a point has no matching bits attribute.
         /// </summary>
         public DataPointBits() { }

         public DataPointBits(System.Xml.XmlNode node) { Load(node); }

         #region Load

         private void Load(System.Xml.XmlNode node)
         {
            // A missing or empty name throws XmlException, so the caller skips this node. The
            // description falls back to the name.
            m_name = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.name, (string)null);

            if (System.String.IsNullOrEmpty(m_name))
            {
               throw new System.Xml.XmlException();
            }

            m_description = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.description, m_name);

            m_published = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.published, true);

            System.Xml.XmlNodeList bitNodes = node.SelectNodes("Bit");

            // Bits with no name, or with a bit number already used in this set, are skipped
            // individually without rejecting the whole set.
            foreach (System.Xml.XmlNode bitNode in bitNodes)
            {
               try
               {
                  BitInfo bitInfo = new BitInfo(bitNode);
                  m_bits.Add(bitInfo.Bit, bitInfo);
               }
               catch (System.Exception) { }
            }
         }

         #endregion

         #region Attributes

         private string m_name = System.String.Empty;
         private string m_description = System.String.Empty;
         private bool m_published = true;
         /// <summary>
         /// Keyed by bit number, so each bit position appears at most once per set.
         /// </summary>
         private System.Collections.Generic.Dictionary<byte, BitInfo> m_bits = new System.Collections.Generic.Dictionary<byte, BitInfo>(16);

         #endregion
         #region Class: BitInfo

         public class BitInfo
         {
            internal BitInfo(System.Xml.XmlNode node) { Load(node); }

            #region Load

            /// <summary>
            /// The name is required. The bit number comes from the element's inner text, with 0
            /// passed as the fallback, so unparsable text lands on bit 0 and can collide with a
            /// real bit 0.
            /// </summary>
            private void Load(System.Xml.XmlNode node)
            {
               m_name = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.name, (string)null);

               if (System.String.IsNullOrEmpty(m_name))
               {
                  throw new System.Xml.XmlException();
               }

               m_description = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.description, m_name);

               m_bit = LORRIRIA.StringConvert.ToByte(node.InnerText, (byte)0);
            }

            #endregion

            #region Public Properties

            public byte Bit { get { return m_bit; } }
            public string Description { get { return m_description; } }
            public string Name { get { return m_name; } }

            #endregion

            #region Attributes

            byte m_bit = 0;
            string m_name = System.String.Empty;
            string m_description = System.String.Empty;

            #endregion
         }

         #endregion

         #region Public Methods

         public override string ToString() { return m_name; }

         /// <summary>
         /// Throws KeyNotFoundException for a bit number with no entry. The expansion loop in
         /// DataPointInfo.Load relies on this to skip gaps.
         /// </summary>
         public BitInfo this[byte index] { get { return m_bits[index]; } }

         #endregion
         #region Public Properties

         public string Description { get { return m_description; } }
         public string Name { get { return m_name; } }
         public bool Published { get { return m_published; } }
         public int Count { get { return m_bits.Count; } }

         #endregion
      }

      #endregion
      #region Class: DataPointBitsList

      /// <summary>
      /// Name-keyed dictionary of bit sets. The internal constructor limits creation to this
      /// assembly.
      /// </summary>
      public class DataPointBitsList : System.Collections.Generic.Dictionary<string, DataPointBits>
      {
         internal DataPointBitsList() : base(10) { }
      }

      #endregion
      #region Class: DataPointInfo

      public class DataPointInfo
      {
         private DataPointInfo() { }

         #region Copy

         /// <summary>
         /// Copies every field into a new instance, so later edits to the template (addresses,
         /// member name) do not reach entries already added.
         /// </summary>
         private DataPointInfo Copy()
         {
            DataPointInfo info = new DataPointInfo();

            info.m_name = m_name;
            info.m_group = m_group;
            info.m_description = m_description;

            info.m_modbusDataType = m_modbusDataType;
            info.m_lowAddress = m_lowAddress;
            info.m_highAddress = m_highAddress;

            info.m_multiplier = m_multiplier;
            info.m_minValid = m_minValid;
            info.m_maxValid = m_maxValid;
            info.m_units = m_units;
            info.m_published = m_published;

            info.m_bit = m_bit;

            return info;
         }

         #endregion
         #region Load

         /// <summary>
         /// Builds one template from the node, then emits copies. With memberCount 3, memberStart
         /// 1, memberIncrement 1, addressIncrement 10 and Address 100, members 1, 2 and 3 get
         /// addresses 100, 110 and 120. A memberCount of 0 returns an empty list.
         /// </summary>
         public static System.Collections.Generic.List<DataPointInfo> Load(System.Xml.XmlNode node, DataPointBitsList dataPointBitsList)
         {
            System.Collections.Generic.List<DataPointInfo> dataPointInfoList = new System.Collections.Generic.List<DataPointInfo>(1);
            DataPointBits dataPointBits = new DataPointBits();

            string bits = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.bits, "");
            // An absent or unknown bits value keeps the empty set, so the point is emitted without
            // bit expansion.
            if (dataPointBitsList.ContainsKey(bits) == true) dataPointBits = dataPointBitsList[bits];

            bool memberSequence = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.memberSequence, false);
            // These are read as bytes, so memberStart += memberIncrement wraps past 255.
            byte memberCount = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.memberCount, (byte)1);
            byte memberStart = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.memberStart, (byte)0);
            byte memberIncrement = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.memberIncrement, (byte)0);
            byte addressIncrement = LORRIRIA.XmlTool.ReadAttribute(node, XML.Attributes.addressIncrement, (byte)0);

            DataPointInfo info = new DataPointInfo();

            // Name and ModbusDataType are required child elements; an empty value throws
            // XmlException and the caller skips the node.
            info.m_name = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.Name, (string)null);
            if (string.IsNullOrEmpty(info.m_name) == true) throw new System.Xml.XmlException();

            info.m_group = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.Group, string.Empty);
            info.m_description = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.Description, info.m_name);

            string s = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.ModbusDataType, (string)null);
            if (string.IsNullOrEmpty(s) == true) throw new System.Xml.XmlException();
            // UInt16 is passed as the fallback for an unrecognised type string.
            info.m_modbusDataType = (LORRIRIA.Modbus.ModbusDataType)LORRIRIA.EnumTool.Parse(typeof(LORRIRIA.Modbus.ModbusDataType), s, LORRIRIA.Modbus.ModbusDataType.UInt16);

            ushort address = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.Address, (ushort)0);
            // Low and high addresses both default to the single Address element, so a one-register
            // point needs only Address.
            info.m_lowAddress = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.LowAddress, address);
            info.m_highAddress = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.HighAddress, address);

            info.m_multiplier = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.Multiplier, 1.0);
            info.m_minValid = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.MinValue, double.MinValue);
            info.m_maxValid = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.MaxValue, double.MaxValue);

            s = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.Units, string.Empty);
            info.m_units = (LORRIRIA.Units)LORRIRIA.EnumTool.Parse(typeof(LORRIRIA.Units), s, LORRIRIA.Units.None);
            info.m_published = LORRIRIA.XmlTool.ReadNode(node, XML.Nodes.Published, true);

            for (int memberNumber = 1; memberNumber <= memberCount; memberNumber++)
            {
               DataPointInfo newInfo = info.Copy();

               // Without memberSequence, every member keeps the same name. The caller's Add would
               // then reject all but the first member.
               if (memberSequence == true)
               {
                  newInfo.m_name = LORRIRIA.MelveNix.MelveNixDataPointInfoList.MemberNDataPoint(memberStart, info.m_name);
                  newInfo.m_group = LORRIRIA.MelveNix.MelveNixMember.Name(memberStart);
               }

               if (dataPointBits.Count == 0)
               {
                  dataPointInfoList.Add(newInfo);
               }
               else
               {
                  // Bits are looked up by bit number in ascending order through the byte-keyed
                  // indexer. Numbers with no entry are skipped, so a bits set numbered 0, 2, 5
                  // yields entries for bits 0, 2 and 5.
                  for (int index = 0, found = 0; found < dataPointBits.Count && index <= byte.MaxValue; index++)
                  {
                     DataPointBits.BitInfo bitInfo;
                     try { bitInfo = dataPointBits[(byte)index]; }
                     catch (System.Collections.Generic.KeyNotFoundException) { continue; }
                     found++;
                     DataPointInfo newInfoBits = newInfo.Copy();

                     // For example, point "Status" with bit "Ready" becomes "Status.Ready", and
                     // its description becomes "<point description> - <bit description>".
                     newInfoBits.m_name = string.Format("{0}.{1}", newInfoBits.Name, bitInfo.Name);
                     newInfoBits.m_description = string.Format("{0} - {1}", newInfoBits.Description, bitInfo.Description);
                     newInfoBits.m_bit = (sbyte)bitInfo.Bit;

                     dataPointInfoList.Add(newInfoBits);
                  }
               }

               memberStart += memberIncrement;
               // Only the template's addresses advance, and the next iteration copies them. As
               // ushorts they wrap past 65535.
               info.m_lowAddress += addressIncrement;
               info.m_highAddress += addressIncrement;
            }

            return dataPointInfoList;
         }

         #endregion

         #region Attributes

         private string m_name = System.String.Empty;
         private string m_group = System.String.Empty;
         private string m_description = System.String.Empty;

         private LORRIRIA.Modbus.ModbusDataType m_modbusDataType = LORRIRIA.Modbus.ModbusDataType.UInt16;
         private ushort m_lowAddress = 0;
         private ushort m_highAddress = 0;

         private double m_multiplier = 1;
         private double m_minValid = double.MinValue;
         private double m_maxValid = double.MaxValue;
         private LORRIRIA.Units m_units;
         private bool m_published;

         /// <summary>
         /// -1 marks an entry that covers the whole value rather than one bit. Bit-expanded entries
         /// overwrite it with the bit number.
         /// </summary>
         private sbyte m_bit = -1;

         #endregion

         #region Public Methods

         public override string ToString() { return m_name; }

         #endregion
         #region Public Properties

         public sbyte Bit { get { return m_bit; } }
         public string Description { get { return m_description; } }
         public string Group { get { return m_group; } }

         /// <summary>
         /// For example, group "Member 2" and description "Pressure" give "Member 2: Pressure". An
         /// empty group yields the description alone.
         /// </summary>
         public string GroupAndDescription
         {
            get
            {
               if (string.IsNullOrEmpty(m_group)) return m_description;
               return string.Format("{0}: {1}", m_group, m_description);
            }
         }

         /// <summary>
         /// Derived from the Modbus data type on every read; it is not stored.
         /// </summary>
         public LORRIRIA.MelveNix.MelveNixDbType MelveNixDbType { get { return LORRIRIA.MelveNix.MelveNixDbTypeTool.FromModbusDataType(m_modbusDataType);} }
         public ushort HighAddress { get { return m_highAddress; } }
         public ushort LowAddress { get { return m_lowAddress; } }
         public LORRIRIA.Modbus.ModbusDataType ModbusDataType { get { return m_modbusDataType; } }
         public double Multiplier { get { return m_multiplier; } }
         public string Name { get { return m_name; } }
         public bool Published { get { return m_published; } }
         public LORRIRIA.Units Units { get { return m_units; } }

         #endregion
      }

      #endregion
      #region Class: DataPointInfoList

      /// <summary>
      /// Private so callers reach entries only through the outer class's read-only members.
      /// </summary>
      private class DataPointInfoList : System.Collections.Generic.SortedList<string, DataPointInfo>
      {
         internal DataPointInfoList() : base(10) { }
      }

      #endregion
      #region Class: XML

      /// <summary>
      /// Attribute names are read from XML attributes on the element, and Nodes names from its
      /// child elements. Note that the MinValue and MaxValue constants map to elements spelled
      /// "MinValid" and "MaxValid".
      /// </summary>
      private static class XML
      {
         public static class Attributes
         {
            public const string bits = "bits";
            public const string name = "name";
            public const string description = "description";
            public const string published = "published";
            public const string memberSequence = "memberSequence";
            public const string memberCount = "memberCount";
            public const string memberStart = "memberStart";
            public const string memberIncrement = "memberIncrement";
            public const string addressIncrement = "addressIncrement";
         }

         public static class Nodes
         {
            public const string Name = "Name";
            public const string Group = "Group";
            public const string Description = "Description";

            public const string ModbusDataType = "ModbusDataType";
            public const string Address = "Address";
            public const string LowAddress = "LowAddress";
            public const string HighAddress = "HighAddress";
            public const string Bit = "Bit";

            public const string Multiplier = "Multiplier";
            public const string MinValue = "MinValid";
            public const string MaxValue = "MaxValid";
            public const string Units = "Units";
            public const string Published = "Published";
         }
      }

      #endregion
   }
}
