/*
 * Holds the fixed description of one data point: the Modbus register range and data type it is
 * read from, an optional bit position, a multiplier, units, a group and description for display,
 * and a published flag. Three constructors fill it: one from explicit values, a single-bit
 * shortcut that chains to the first, and one from an InfoAttribute. After construction it exposes
 * only getters, so an instance never changes. The database type is not stored but derived from the
 * Modbus type on each read.
 */
using System;
using LORRIRIA.Modbus;
namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Describes one monitored data point: its Modbus registers, scaling, units and display text.
    /// </summary>
    public class MelveNixDataPointInfo
    {
        /// <summary>
        /// Every constructor assigns each of these fields, so the initial values here are always
        /// replaced.
        /// </summary>
        private string m_name = string.Empty;
        private string m_group = string.Empty;
        private string m_description = string.Empty;
        private ModbusDataType m_modbusDataType = ModbusDataType.UInt16;
        private ushort m_lowAddress = 0;
        private ushort m_highAddress = 0;
        private double m_multiplier = 1;
        /// <summary>
        /// Bit position within the register; only the single-bit and attribute constructors can set
        /// it to anything other than 0.
        /// </summary>
        private byte m_bit = 0;
        private Units m_units = Units.None;
        private bool m_published = false;

        /// <summary>
        /// General constructor. It stores the values as given with no range checks, so a low
        /// address above the high address is kept as is, and it leaves the bit at 0.
        /// </summary>
        public MelveNixDataPointInfo(string name,
                                     string group,
                                     string description,
                                     ModbusDataType modbusDataType,
                                     ushort lowAddress,
                                     ushort highAddress,
                                     double multiplier,
                                     Units units,
                                     bool published)
        {
            m_name = name;
            m_group = group;
            m_description = description;
            m_modbusDataType = modbusDataType;
            m_lowAddress = lowAddress;
            m_highAddress = highAddress;
            m_multiplier = multiplier;
            m_bit = 0x00;
            m_units = units;
            m_published = published;
        }

        /// <summary>
        /// For a single bit within one register: the type is Bit, the low and high addresses
        /// are the same, and the multiplier is 1.
        /// </summary>
        public MelveNixDataPointInfo(string name,
                                    string group,
                                    string description,
                                    ushort address,
                                    byte bit,
                                    Units units,
                                    bool published)
            : this(name, group, description, ModbusDataType.Bit, address, address, 1, units, published)
        {
            // Set after the chained constructor, which always resets the bit to 0.
            m_bit = bit;
        }

        /// <summary>
        /// Copies every field from the attribute, bit included; only the name comes from the
        /// caller.
        /// </summary>
        public MelveNixDataPointInfo(string name, MelveNixDataPointInfoList.InfoAttribute attribute)
        {
            m_name = name;
            m_group = attribute.Group;
            m_description = attribute.Description;
            m_modbusDataType = attribute.ModbusDataType;
            m_lowAddress = attribute.LowAddress;
            m_highAddress = attribute.HighAddress;
            m_bit = attribute.Bit;
            m_multiplier = attribute.Multiplier;
            m_units = attribute.Units;
            m_published = attribute.Published;
        }
        public byte Bit
        {
            get { return m_bit; }
        }
        public string Description
        {
            get { return m_description; }
        }
        public string Group
        {
            get { return m_group; }
        }
        public string GroupAndDescription
        {
            get
            {
                // With no group, only the description is shown. For example, group "Boiler" and
                // description "Temp" give "Boiler: Temp".
                if (String.IsNullOrEmpty(m_group))
                {
                    return m_description;
                }
                else
                {
                    return String.Format("{0}: {1}", m_group, m_description);
                }
            }
        }
        /// <summary>
        /// Recomputed from the Modbus data type on every read by MelveNixDataPointTool, so it
        /// always follows the stored type.
        /// </summary>
        public MelveNixDbType MelveNixDbType
        {
            get { return MelveNixDataPointTool.GetMelveNixDbType(m_modbusDataType); }
        }
        public ushort HighAddress
        {
            get { return m_highAddress; }
        }
        public ushort LowAddress
        {
            get { return m_lowAddress; }
        }
        public ModbusDataType ModbusDataType
        {
            get
            {
                return m_modbusDataType;
            }
        }
        /// <summary>
        /// Returned as stored; nothing in this class applies it to a raw register value.
        /// </summary>
        public double Multiplier
        {
            get { return m_multiplier; }
        }
        public string Name
        {
            get { return m_name; }
        }
        public bool Published
        {
            get { return m_published; }
        }
        public Units Units
        {
            get { return m_units; }
        }
        /// <summary>
        /// Only the name is returned, so two points with the same name but different registers
        /// print alike.
        /// </summary>
        public override string ToString()
        {
            return m_name;
        }
    }    
}
