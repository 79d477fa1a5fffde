using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Translates MelveNixDbType values to and from other data type systems.
    /// </summary>
    public static class MelveNixDbTypeTool
    {
        /// <summary>
        /// Built once in the static constructor from SystemTypeAttribute and only read afterwards;
        /// every enum value has an entry, and values without the attribute map to System.Object.
        /// </summary>
        private static Dictionary<MelveNixDbType, Type> m_toSystemTypeMap;

        /// <summary>
        /// Reverse map; when several enum values share a system type, the first value in enum order
        /// wins, so reordering the enum changes what ToMelveNixDbType returns.
        /// </summary>
        private static Dictionary<Type, MelveNixDbType> m_fromSystemTypeMap;

        static MelveNixDbTypeTool()
        {
            // Sizes both maps to the enum value count so loading never grows them.
            int size = Enum.GetValues(typeof(MelveNixDbType)).Length;
            m_toSystemTypeMap = new Dictionary<MelveNixDbType, System.Type>(size);
            m_fromSystemTypeMap = new Dictionary<Type, MelveNixDbType>(size);
            LoadSystemTypeMaps();
        }

        private static void LoadSystemTypeMaps()
        {
            Type type = typeof(MelveNixDbType);
            Type objType = typeof(System.Object);

            Array dataTypeValues = Enum.GetValues(type);
            foreach (object dataTypeValue in dataTypeValues)
            {
                MelveNixDbType dataType = (MelveNixDbType)dataTypeValue;
                // GetField by name works because every value returned by Enum.GetValues is a
                // declared field; a value cast from an undeclared integer would make info null in
                // the public methods below.
                FieldInfo info = type.GetField(dataType.ToString());
                SystemTypeAttribute[] attrs =
                    (SystemTypeAttribute[])info.GetCustomAttributes(typeof(SystemTypeAttribute), false);
                // A value with no SystemTypeAttribute is treated as System.Object rather than
                // skipped, so ToSystemType never throws for a declared value.
                Type systemType = attrs.Length == 0 ? objType : attrs[0].Type;
                m_toSystemTypeMap.Add(dataType, systemType);
                // Guard needed because Dictionary.Add throws on a duplicate key; later values with
                // the same system type are dropped from the reverse map only.
                if (!m_fromSystemTypeMap.ContainsKey(systemType))
                {
                    m_fromSystemTypeMap.Add(systemType, dataType);
                }
            }
        }

        /// <summary>
        /// Returns true if the MelveNixDbType represents a numeric data type.
        /// </summary>
        /// <param name="dataType">MelveNixDbType</param>
        /// <returns>True if the MelveNixDbType is a numeric type.</returns>
        public static bool IsNumeric(MelveNixDbType dataType)
        {
            Type type = typeof(MelveNixDbType);
            FieldInfo info = type.GetField(dataType.ToString());
            IsNumericAttribute[] attr =
                (IsNumericAttribute[])info.GetCustomAttributes(typeof(IsNumericAttribute), false);
            // No IsNumericAttribute means not numeric.
            return (attr.Length == 0 ? false : attr[0].Numeric);
        }

        /// <summary>
        /// Translates a system type into a MelveNixDbType.
        /// </summary>
        /// <param name="systemType">System type</param>
        /// <returns>MelveNixDbType.</returns>
        public static MelveNixDbType ToMelveNixDbType(System.Type systemType)
        {
            // Only exact type matches are found; a derived type or a nullable wrapper is not
            // looked up by its base or underlying type.
            if (m_fromSystemTypeMap.ContainsKey(systemType))
            {
                return m_fromSystemTypeMap[systemType];
            }

            string message = String.Format("An MelveNixDbType has not been defined for {0}.", systemType.ToString());
            throw new MelveNixDbTypeException(message);
        }

        /// <summary>
        /// Tries to translate a system type to a MelveNixDbType.
        /// </summary>
        /// <param name="systemType">System type</param>
        /// <param name="dataType">MelveNixDbType</param>
        /// <returns>True if translation was successful.</returns>
        public static bool TryToMelveNixDbType(System.Type systemType, ref MelveNixDbType dataType)
        {
            if (!m_fromSystemTypeMap.ContainsKey(systemType))
                return false;

            dataType = m_fromSystemTypeMap[systemType];
            return true;
        }

        /// <summary>
        /// Translates a MelveNixDbType into a DbType.
        /// </summary>
        /// <param name="dataType">MelveNixDbType.</param>
        /// <returns>DbType.</returns>
        public static System.Data.DbType ToDbType(MelveNixDbType dataType)
        {
            Type type = typeof(MelveNixDbType);
            FieldInfo info = type.GetField(dataType.ToString());
            // Unlike the system type map, a missing DbTypeAttribute is an error here, not a
            // default.
            DbTypeAttribute[] attrs =
                (DbTypeAttribute[])info.GetCustomAttributes(typeof(DbTypeAttribute), false);
            if (attrs.Length == 0)
            {
                string message = String.Format("An DbType has not been defined for {0}.", dataType.ToString());
                throw new MelveNixDbTypeException(message);
            }
            return attrs[0].Type;
        }

        /// <summary>
        /// Translates a MelveNixDbType into an OleDbType.
        /// </summary>
        /// <param name="dataType">MelveNixDbType.</param>
        /// <returns>OleDbType.</returns>
        public static System.Data.OleDb.OleDbType ToOleDbType(MelveNixDbType dataType)
        {
            Type type = typeof(MelveNixDbType);
            FieldInfo info = type.GetField(dataType.ToString());
            OleDbTypeAttribute[] attrs =
                (OleDbTypeAttribute[])info.GetCustomAttributes(typeof(OleDbTypeAttribute), false);
            if (attrs.Length == 0)
            {
                string message = String.Format("An OleDbType has not been defined for {0}.", dataType.ToString());
                throw new MelveNixDbTypeException(message);
            }
            return attrs[0].Type;
        }

        /// <summary>
        /// Translates a MelveNixDbType into a SqlDbType.
        /// </summary>
        /// <param name="dataType">MelveNixDbType.</param>
        /// <returns>SqlDbType.</returns>
        public static System.Data.SqlDbType ToSqlDbType(MelveNixDbType dataType)
        {
            Type type = typeof(MelveNixDbType);
            FieldInfo info = type.GetField(dataType.ToString());
            SqlDbTypeAttribute[] attrs =
                (SqlDbTypeAttribute[])info.GetCustomAttributes(typeof(SqlDbTypeAttribute), false);
            if (attrs.Length == 0)
            {
                string message = String.Format("An SqlDbType has not been defined for {0}.", dataType.ToString());
                throw new MelveNixDbTypeException(message);
            }
            return attrs[0].Type;
        }

        /// <summary>
        /// Translates a MelveNixDbType into a Type.
        /// </summary>
        /// <param name="dataType">MelveNixDbType.</param>
        /// <returns>Type.</returns>
        public static System.Type ToSystemType(MelveNixDbType dataType)
        {
            if (m_toSystemTypeMap.ContainsKey(dataType))
            {
                return m_toSystemTypeMap[dataType];
            }

            string message = String.Format("An SystemType has not been defined for {0}.", dataType.ToString());
            throw new MelveNixDbTypeException(message);
        }

        /// <summary>
        /// Converts an ModbusDataType to an MelveNixDbType.
        /// </summary>
        /// <param name="modbusDataType">The ModbusDataType.</param>
        /// <returns>The equivalent MelveNixDbType.</returns>
        public static MelveNixDbType FromModbusDataType(LORRIRIA.Modbus.ModbusDataType modbusDataType)
        {
            // Several Modbus types collapse onto one MelveNixDbType (UInt16 and Int16 both give
            // Integer), so this mapping cannot be reversed one to one.
            switch (modbusDataType)
            {
                case LORRIRIA.Modbus.ModbusDataType.Bit: return MelveNixDbType.Bit;

                case LORRIRIA.Modbus.ModbusDataType.Int8: return MelveNixDbType.SmallInt;

                case LORRIRIA.Modbus.ModbusDataType.UInt16: return MelveNixDbType.Integer;

                case LORRIRIA.Modbus.ModbusDataType.Int16: return MelveNixDbType.Integer;

                case LORRIRIA.Modbus.ModbusDataType.UInt32: return MelveNixDbType.BigInt;

                case LORRIRIA.Modbus.ModbusDataType.Int32: return MelveNixDbType.Integer;

                case LORRIRIA.Modbus.ModbusDataType.Real32: return MelveNixDbType.Real;

                case LORRIRIA.Modbus.ModbusDataType.Real48: return MelveNixDbType.Float;

                case LORRIRIA.Modbus.ModbusDataType.Real64: return MelveNixDbType.Float;

                // Any Modbus type not listed, including values added later to ModbusDataType,
                // yields None rather than throwing.
                default: return MelveNixDbType.None;
            }
        }
    }
}
