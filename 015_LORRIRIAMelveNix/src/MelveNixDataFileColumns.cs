using System;
using System.Collections.Generic;
using System.Data;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// A list of MelveNixDataFileColumn objects.
    /// </summary>    
    public sealed class MelveNixDataFileColumns : IEnumerable<MelveNixDataFileColumn>
    {
        /// <summary>
        /// The list keeps column order; the map gives each name's index in that list, and both must
        /// change together.
        /// </summary>
        private DataColumnList m_columns;
        private DataColumnNameMap m_names;
        private bool m_readOnly = false;

        internal MelveNixDataFileColumns()
        {
            m_columns = new DataColumnList();
            m_names = new DataColumnNameMap();
        }

        /// <summary>
        /// Lets a collection start locked so callers cannot change its columns.
        /// </summary>
        internal MelveNixDataFileColumns(bool readOnly) : this()
        {
            m_readOnly = readOnly;
        }


        #region IEnumerable<MelveNixDataFileColumn> Members

        /// <summary>
        /// IEnumerable Interface method
        /// </summary>
        public IEnumerator<MelveNixDataFileColumn> GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        #endregion


        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Called first in every mutating method so a locked collection throws before anything
        /// changes.
        /// </summary>
        private void CheckReadOnly()
        {
            if (m_readOnly) throw new MelveNixDataFileException("Columns are in ReadOnly mode.");
        }

        public enum ReservedColumnNames
        {
            ID
        }

        internal void SetReadOnly(bool readOnly)
        {
            m_readOnly = readOnly;
        }

        /// <summary>
        /// Adds a new column to the columns list. 
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <param name="dataType">The column's DataType (i.e. MelveNixDbType.Varchar)</param>
        /// <param name="valueType">Is this an independent or dependent variable.</param>
        /// <param name="units">The units for this field. (Leave out or set to Units.None if units should not be used.)</param>
        /// <returns>The new column</returns>
        public MelveNixDataFileColumn Add(string name,
                                         MelveNixDbType dataType,
                                         MelveNixDataFileVariableType valueType,
                                         Units units)
        {
            CheckReadOnly();
            // The data table already defines ID, so a column of that name would define it twice.
            if (Enum.IsDefined(typeof(ReservedColumnNames), name)) throw new MelveNixDataFileException(String.Format("'{0}' is a Reserved Name", name));

            // Names must be unique, since the name map can hold only one index per name.
            if (this.Contains(name)) throw new DuplicateNameException();
            m_columns.Add(new MelveNixDataFileColumn(name, dataType, valueType, units));
            // Records the index the column was just appended at, which is the last one.
            m_names.Add(name, m_columns.Count - 1);

            MelveNixDataFileColumn c = this[name];
            return c;
        }


        /// <summary>
        /// Adds a new column to the columns list. Units are assigned Units.None.
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <param name="dataType">The column's DataType (i.e. MelveNixDbType.Varchar)</param>
        /// <param name="valueType">Is this an independent or dependent variable.</param>
        /// <returns>The new column</returns>
        public MelveNixDataFileColumn Add(string name,
                                         MelveNixDbType dataType,
                                         MelveNixDataFileVariableType valueType)
        {
            return Add(name, dataType, valueType, Units.None);
        }

        /// <summary>
        /// Adds a new dependent variable column to the columns list. 
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <param name="dataType">The column's DataType (i.e. MelveNixDbType.Varchar)</param>
        /// <returns>The new column</returns>
        public MelveNixDataFileColumn Add(string name,
                                         MelveNixDbType dataType)
        {
            return Add(name, dataType, MelveNixDataFileVariableType.Dependent);
        }

        /// <summary>
        /// Adds a new dependent variable column to the columns list. 
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <param name="dataType">The column's DataType (i.e. MelveNixDbType.Varchar)</param>
        /// <param name="units">The column's units</param>
        /// <returns>The new column</returns>
        public MelveNixDataFileColumn Add(string name,
                                         MelveNixDbType dataType,
                                         Units units)
        {
            return Add(name, dataType, MelveNixDataFileVariableType.Dependent, units);
        }



        /// <summary>
        /// Clears all columns.
        /// </summary>
        public void Clear()
        {
            CheckReadOnly();
            m_columns.Clear();
            m_names.Clear();
        }

        /// <summary>
        /// Determines if the list contains a column with the given name.
        /// </summary>
        /// <param name="name">The name of the column.</param>
        /// <returns>true if a column with the given name exists in this collection.</returns>
        public bool Contains(string name)
        {
            return m_names.ContainsKey(name);
        }

        /// <summary>
        /// Removes a column from the list. (The data within the file remains.)
        /// </summary>
        /// <param name="column">The column to remove</param>
        /// <returns>true if the column was found to remove.</returns>
        public bool Remove(MelveNixDataFileColumn column)
        {
            CheckReadOnly();
            // The lookup is by name, so a different column instance with the same name still
            // removes the entry from the map.
            if (!m_names.Remove(column.Name))
                return false;
            // List removal uses Equals, which compares name and data type; if the types differ
            // nothing leaves the list while the map is rebuilt without losing the entry.
            bool removed = m_columns.Remove(column);
            // Removing from the middle shifts later columns down, so every name's index is
            // rebuilt.
            m_names.Clear();
            for (int i = 0; i < m_columns.Count; i++) m_names[m_columns[i].Name] = i;
            return removed;
        }

        /// <summary>
        /// Removes a column with the given name from the list.  (The data remains within the file.)
        /// </summary>
        /// <param name="name">The name of the column</param>
        /// <returns>true if the column was found to remove.</returns>
        public bool Remove(string name)
        {
            CheckReadOnly();

            if (!Contains(name)) return false;

            // Fetches the stored instance so the list removal matches it exactly.
            MelveNixDataFileColumn c = this[name];
            return Remove(c);
        }


        /// <summary>
        /// Gets the number of columns.
        /// </summary>
        public int Count
        {
            get
            {
                return m_columns.Count;
            }
        }

        /// <summary>
        /// Gets the column with this name.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <returns>The column</returns>
        public MelveNixDataFileColumn this[string name]
        {
            get
            {
                // An unknown name throws instead of returning null.
                if (Contains(name))
                {
                    int index = m_names[name];
                    return m_columns[index];
                }
                else throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Gets the column at the specified index.
        /// </summary>
        /// <param name="index">The index</param>
        /// <returns>The column at this index.</returns>
        public MelveNixDataFileColumn this[int index]
        {
            get { return m_columns[index]; }
        }

        private class DataColumnList : List<MelveNixDataFileColumn>
        {
            /// <summary>
            /// Starts with room for 50 columns to avoid regrowing on typical files; this is not a
            /// limit.
            /// </summary>
            public DataColumnList() : base(50) { }
        }

        private class DataColumnNameMap : Dictionary<string, int>
        {
            public DataColumnNameMap() : base(50) { }
        }
    }
}
