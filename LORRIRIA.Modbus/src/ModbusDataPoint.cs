/*
 * Public wrapper pairing one adapter with a unit and a caller-owned tag; every read, write and
 * refresh goes through the adapter. The typed As getters return a fixed fallback instead of
 * converting when the point is invalid.
 */
using System;

namespace LORRIRIA.Modbus
{
    public class ModbusDataPoint
    {
        private ModbusDataAdapter m_adapter;
        private Units m_units = Units.None;
        private object m_tag = null;

        internal ModbusDataPoint(ModbusDataAdapter adapter, Units units)
        {
            // Checked only in debug builds.
            System.Diagnostics.Debug.Assert(adapter != null);

            m_adapter = adapter;
            m_units = units;
        }

        public void Refresh()
        {
            m_adapter.Refresh();
        }

        public override string ToString()
        {
            return AsString;
        }

        public bool IsValid
        {
            get { return m_adapter.IsValid; }
        }

        public object Value
        {
            get { return m_adapter.Value; }

            set { m_adapter.Value = value; }
        }

        /// <summary>
        /// Getters return false, NaN, Int16.MinValue, Int32.MinValue or 0 for the unsigned types
        /// when invalid; otherwise Convert changes the adapter's value, and may throw
        /// OverflowException, e.g. AsInt16 on a UInt16 of 40000. Setters pass the typed value on,
        /// where the adapter converts it again.
        /// </summary>
        public bool AsBoolean 
        { 
            get { return IsValid ? Convert.ToBoolean(m_adapter.Value) : false; }
            set { m_adapter.Value = value; }
        }

        public double AsDouble 
        {
            get { return IsValid ? Convert.ToDouble(m_adapter.Value) : Double.NaN; }
            set { m_adapter.Value = value; }
        }

        public Int16 AsInt16 
        { 
            get { return IsValid ? Convert.ToInt16(m_adapter.Value) : Int16.MinValue; }
            set { m_adapter.Value = value; }
        }

        public Int32 AsInt32 
        { 
            get { return IsValid ? Convert.ToInt32(m_adapter.Value) : Int32.MinValue; }
            set { m_adapter.Value = value; }
        }

        public string AsString 
        { 
            // Same "---" text as ModbusDataAdapter.InvalidString.
            get { return IsValid ? m_adapter.Format() : "---"; }
        }

        public UInt16 AsUInt16
        {
            get { return IsValid ? Convert.ToUInt16(m_adapter.Value) : UInt16.MinValue; }
            set { m_adapter.Value = value; }
        }

        public UInt32 AsUInt32
        {
            get { return IsValid ? Convert.ToUInt32(m_adapter.Value) : UInt32.MinValue; }
            set { m_adapter.Value = value; }
        }

        public Type DataType
        {
            get { return m_adapter.DataType; }
        }

        public DateTime LastRead
        {
            get { return m_adapter.LastRead; }
        }

        public DateTime LastWritten
        {
            get { return m_adapter.LastWritten; }
        }

        public Units Units
        {
            get { return m_units; }
        }

        /// <summary>
        /// Free slot for callers; nothing here reads it.
        /// </summary>
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

    }
}
