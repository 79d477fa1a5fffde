using System;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// A single data field of a data entry for a MelveNixDataFile.
    /// </summary>
    /// <remarks>NOTE: Blobs are currently not supported in this implementation</remarks>
    public sealed class MelveNixDataFileField
    {
        private MelveNixDataFileColumn m_column;
        private object m_value;

        /// <summary>
        /// The field reads its name and type from the column, so the column must be non-null.
        /// </summary>
        internal MelveNixDataFileField(MelveNixDataFileColumn column)
        {
            m_column = column;
        }

        /// <summary>
        /// Gets the value of this field as a string.
        /// </summary>
        public string AsString
        {
            // A null value formats as an empty string.
            get { return String.Format("{0}", this.Value); }
        }

        /// <summary>
        /// Column information for the column represented by this field.
        /// </summary>
        public MelveNixDataFileColumn Column
        {
            get { return m_column; }
        }

        /// <summary>
        /// Gets the data type of the field.
        /// </summary>
        public MelveNixDbType DataType
        {
            get { return m_column.DataType; }
        }

        /// <summary>
        /// Gets the field name.
        /// </summary>
        public string Name
        {
            get { return m_column.Name; }
        }

        /// <summary>
        /// Gets the null status of this field.
        /// </summary>
        public bool IsNull
        {
            get
            {
                // Both null and DBNull are stored as null, so either reads as a null field.
                return m_value == null;
            }
        }

        /// <summary>
        /// Gets the NaN (Floating point Not-A-Number) status of this field. If the field isn't of
        /// type MelveNixDbType.Real or MelveNixDbType.Float, returns false.
        /// </summary>
        public bool IsNaN
        {
            get
            {
                // A null value is never NaN.
                if (m_value != null)
                {
                    switch (m_column.DataType)
                    {
                        case MelveNixDbType.Real:
                        case MelveNixDbType.Float:
                            {
                                // Only the Real and Float column types are converted; any other
                                // type returns false.
                                double d = Convert.ToDouble(m_value);
                                return Double.IsNaN(d);
                            }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the value for this field.
        /// </summary>
        /// <returns>The field value.</returns>
        public object GetValue()
        {
            return m_value;
        }


        /// <summary>
        /// Sets the value for this field. The type of 'value' needs to be convertable to the type represented in the underlying file column.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetValue(object value)
        {
            // DBNull is also treated as null so values from System.Data sources do not reach
            // ChangeType.
            if (value == null || value == DBNull.Value)
                m_value = null;
            else
            {
                // Converts to the column's system type on set, so stored values always have that
                // type; a value that cannot be converted throws, and the old value is kept.
                m_value = Convert.ChangeType(value, MelveNixDbTypeTool.ToSystemType(m_column.DataType));
            }
        }

        /// <summary>
        /// Gets or sets the stored value for this field.
        /// </summary>
        public object Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }
    }

}
