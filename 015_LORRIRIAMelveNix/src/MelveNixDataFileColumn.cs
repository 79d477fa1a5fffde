namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Defines information for the columns that are contained in a MelveNix Data File.
    /// </summary>
    public sealed class MelveNixDataFileColumn
    {
        private string m_name;
        private MelveNixDbType m_dataType;
        private MelveNixDataFileVariableType m_dataValueType;
        private Units m_units = Units.None;

        /// <summary>
        /// Only created inside the assembly, so columns come from the collection's Add methods.
        /// </summary>
        internal MelveNixDataFileColumn(string name,
                                       MelveNixDbType dataType,
                                       MelveNixDataFileVariableType valueType,
                                       Units units)
        {
            m_name = name;
            m_dataType = dataType;
            m_dataValueType = valueType;
            m_units = units;

        }

        internal MelveNixDataFileColumn(string name,
                                       MelveNixDbType dataType,
                                       MelveNixDataFileVariableType valueType) : this(name, dataType, valueType, Units.None)
        { }

        /// <summary>
        /// Copies every field so the new column does not share state with the source.
        /// </summary>
        internal MelveNixDataFileColumn(MelveNixDataFileColumn column)
        {
            m_name = column.Name;
            m_dataType = column.DataType;
            m_dataValueType = column.DataValueType;
            m_units = column.Units;
        }

        /// <summary>
        /// Gets the column DataType
        /// </summary>
        public MelveNixDbType DataType
        {
            get { return m_dataType; }
        }

        /// <summary>
        /// Gets the column DataValueType (i.e. Dependent or Independent)
        /// </summary>
        public MelveNixDataFileVariableType DataValueType
        {
            get { return m_dataValueType; }
        }

        /// <summary>
        /// Gets weather the data type of this column is numeric
        /// </summary>
        public bool IsNumeric
        {
            get { return MelveNixDbTypeTool.IsNumeric(m_dataType); }
        }

        /// <summary>
        /// Gets the column name
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Gets the units for this column
        /// </summary>
        public Units Units
        {
            get { return m_units; }
        }

        /// <summary>
        /// Two columns are equal when name and data type match; value type and units are not
        /// compared.
        /// </summary>
        public override bool Equals(object o)
        {
            MelveNixDataFileColumn other = o as MelveNixDataFileColumn;
            if (other == null) return false;
            return (other.m_name == this.m_name) && (other.m_dataType == this.m_dataType);
        }

        public override int GetHashCode()
        {
            // This keeps reference-based hashing, so columns that compare equal can still hash
            // differently in a hashed collection.
            return base.GetHashCode();
        }
    }
}
