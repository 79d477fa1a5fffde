/*
 * Keeps typed columns of data in a password-protected Jet (Access) database file and exposes it as
 * a document that can be created, opened, saved under a new name, read, appended to and exported
 * as CSV. A new file is built from the column definitions the caller puts in Columns: DoNew
 * creates the file and three tables (file info, column definitions, rows) and then reloads those
 * definitions as read-only. DoOpen connects, reads the first file-info row and reloads the column
 * definitions. Rows pass through DataReader and DataWriter, which each hold a DataFields set built
 * from the same DataColumns, so field positions match column order. The open OleDbConnection, the
 * column set and the file-info record are shared state, and readers and writers need an open
 * document.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using ADODB;
using ADOX;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
	/// <summary>
	/// Implements IDisposable so callers can release the open connection; the finalizer below calls
	/// Close when Dispose was never run.
	/// </summary>
	public class MelveNixDataFile : MelveNixDocument, IDisposable
	{
		#region Constants and Enumerations

		/// <summary>
		/// The only format Export handles; any other value passed to Export does nothing.
		/// </summary>
		public enum ExportFormat
		{
			CSV
		}

		/// <summary>
		/// Stored for each column as its enum name in the Columns table and parsed back by name in
		/// LoadColumns, so renaming a member makes Enum.Parse throw when older files are loaded.
		/// </summary>
		public enum DataValueType
		{
			Independent,
			Dependent
		}


		/// <summary>
		/// Inside this class the name DataTable means this holder of constants, not
		/// System.Data.DataTable; Name is the table that holds the rows and ID is its auto-number
		/// key.
		/// </summary>
		public static class DataTable
		{
			public const string Name = "Data";
			
			public static class Fields
			{
				public const string ID = "ID";
			}
		}

		#endregion

		#region Data Columns

		/// <summary>
		/// Describes one data column: name, storage type, independent or dependent role and units.
		/// Only Units can change after construction, and only while the column is not read-only.
		/// </summary>
		public class DataColumn
		{
			private string m_name = null;
			private MelveNixDbType m_dataType;
			private DataValueType m_dataValueType;
			private Units m_units = Units.None;

			private bool m_readOnly = false;

			/// <summary>
			/// The main constructor; readOnly fixes the column's mode for its lifetime, because no
			/// member changes it afterwards.
			/// </summary>
			protected internal DataColumn(string name, MelveNixDbType dataType, DataValueType valueType, bool readOnly)
			{
				m_name = name;
				m_dataType = dataType;
				m_dataValueType = valueType;
				m_units = Units.None;

				m_readOnly = readOnly;
			}
			protected internal DataColumn(string name, MelveNixDbType dataType, DataValueType valueType) : this(name, dataType, valueType, false)
			{
			}

			/// <summary>
			/// Copy constructor used to re-create a column in another mode; it copies every field,
			/// Units included.
			/// </summary>
			protected internal DataColumn(DataColumn column)
			{
				m_name = column.Name;
				m_dataType = column.DataType;
				m_dataValueType = column.DataValueType;
				m_units = column.Units;

				m_readOnly = column.IsReadOnly;
			}
			protected internal DataColumn(DataColumn column, bool readOnly) : this(column)
			{
				m_readOnly = readOnly;
			}

			/// <summary>
			/// Guards the only mutator, the Units setter.
			/// </summary>
			private void CheckReadOnly()
			{
				if (m_readOnly) throw new ReadOnlyException("Column is in ReadOnly mode.");
			}


			public MelveNixDbType DataType
			{
				get { return m_dataType; }
			}

			public DataValueType DataValueType
			{
				get { return m_dataValueType; }
			}

			public bool IsNumeric
			{
				get { return MelveNixDbTypeTool.IsNumeric(m_dataType); }
			}

			public bool IsReadOnly
			{
				get { return m_readOnly; }
			}

			public string Name
			{
				get { return m_name; }
			}

			public Units Units
			{
				get { return m_units; }
				set
				{
					CheckReadOnly();
					m_units = value;
				}
			}


			/// <summary>
			/// Two columns are equal when name and data type match, whatever their role, units or
			/// mode; DataColumns.Remove relies on this through List.Remove.
			/// </summary>
			public override bool Equals(object o)
			{
				DataColumn c = o as DataColumn;
				if (c == null) return false;
				return (c.m_name == m_name) && (c.m_dataType == m_dataType);
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}
		}

		/// <summary>
		/// Ordered set of columns with a name-to-index dictionary for lookups. Names must be unique
		/// and not reserved, and in read-only mode Add, Clear and Remove throw ReadOnlyException.
		/// The list order is the column order used by fields, writers, the Data table and CSV
		/// export.
		/// </summary>
		public class DataColumns : IEnumerable<DataColumn>
		{
			private class DataColumnList : List<DataColumn>
			{
				public DataColumnList()
					: base(50)
				{
				}
			}
			private class DataColumnNameMap : Dictionary<string, int>
			{
				public DataColumnNameMap()
					: base(50)
				{
				}
			}


			/// <summary>
			/// Both fields must stay in step: m_names maps each name to its index in m_columns.
			/// </summary>
			private DataColumnList m_columns;
			private DataColumnNameMap m_names;

			private bool m_readOnly = false;


			protected internal DataColumns()
			{
				m_columns = new DataColumnList();
				m_names = new DataColumnNameMap();
			}
			protected internal DataColumns(bool readOnly)
				: this()
			{
				m_readOnly = readOnly;
			}

			public IEnumerator<DataColumn> GetEnumerator()
			{
				return m_columns.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return m_columns.GetEnumerator();
			}

			private void CheckReadOnly()
			{
				if (m_readOnly) throw new ReadOnlyException("Columns are in ReadOnly mode.");
			}
			/// <summary>
			/// Add calls this so that a column named ID is rejected there, because
			/// CreateDataTable already defines ID.
			/// </summary>
			private void CheckReservedColumn(string name)
			{
				if (Enum.IsDefined(typeof(ReservedColumns), name))
				{
					throw new MelveNixDataFile.DataFileException(string.Format("'{0}' is a Reserved Name", name));
				}
			}

			/// <summary>
			/// Switches mode by replacing every column with a copy in the new mode, so column
			/// objects taken earlier keep their old mode. Order and names do not change, so m_names
			/// needs no rebuild. Asking for the current mode does nothing.
			/// </summary>
			protected internal void SetReadOnly(bool readOnly)
			{
				if (m_readOnly == readOnly) return;

				// Create a new list of columns with the requested mode...
				DataColumnList readOnlyColumns = new DataColumnList();
				foreach (DataColumn c in m_columns)
				{
					readOnlyColumns.Add(new DataColumn(c, readOnly));
				}

				m_readOnly = readOnly;
				m_columns = readOnlyColumns;
			}

			/// <summary>
			/// Rejects read-only mode, reserved names and duplicate names before adding. Names are
			/// matched by the dictionary's default string comparer, so matching is case-sensitive.
			/// The new column gets m_readOnly, which is false here because CheckReadOnly has
			/// already passed.
			/// </summary>
			public DataColumn Add(string name, MelveNixDbType dataType, DataValueType valueType, Units units)
			{
				CheckReadOnly();
				CheckReservedColumn(name);
				// A duplicate name throws System.Data.DuplicateNameException.
				if (Contains(name)) throw new DuplicateNameException();

				m_columns.Add(new DataColumn(name, dataType, valueType, m_readOnly));
				// The name map stores list indexes. Remove rebuilds the map after taking an entry
				// out of the list, so lookups by name stay correct.
				m_names.Add(name, m_columns.Count - 1);
				// Looks the column up through the map, so Units is set on the stored instance.
				DataColumn newColumn = this[name];
				newColumn.Units = units;
				return newColumn;
			}
			/// <summary>
			/// The shorter overloads default the role to Dependent and the units to None.
			/// </summary>
			public DataColumn Add(string name, MelveNixDbType dataType, DataValueType valueType)
			{
				return Add(name, dataType, valueType, Units.None);
			}
			public DataColumn Add(string name, MelveNixDbType dataType)
			{
				return Add(name, dataType, DataValueType.Dependent);
			}
			public DataColumn Add(string name, MelveNixDbType dataType, Units units)
			{
				return Add(name, dataType, DataValueType.Dependent, units);
			}

			/// <summary>
			/// Empties the list and the map together so they never disagree.
			/// </summary>
			public void Clear()
			{
				CheckReadOnly();
				m_columns.Clear();
				m_names.Clear();
			}

			public bool Contains(string name)
			{
				return m_names.ContainsKey(name);
			}

			/// <summary>
			/// Returns false with no change when the name is unknown. Otherwise it removes the
			/// column from the list by Equals and rebuilds the whole map, since later columns move
			/// down one index: removing B from A, B, C leaves A at 0 and C at 1.
			/// </summary>
			public bool Remove(DataColumn column)
			{
				CheckReadOnly();
				if (m_names.Remove(column.Name) == false) return false;
				bool removed = m_columns.Remove(column);
				m_names.Clear();
				for (int i = 0; i < m_columns.Count; i++) m_names.Add(m_columns[i].Name, i);
				return removed;
			}
			/// <summary>
			/// Resolves the name to the stored instance first, so Equals finds it in the list.
			/// </summary>
			public bool Remove(string name)
			{
				CheckReadOnly();
				if (!Contains(name)) return false;
				DataColumn column = this[name];
				return Remove(column);
			}


			public int Count
			{
				get { return m_columns.Count; }
			}

			/// <summary>
			/// An unknown name throws IndexOutOfRangeException, unlike DataFields, which throws
			/// ArgumentException.
			/// </summary>
			public DataColumn this[string name]
			{
				get
				{
					if (Contains(name))
					{
						int index = m_names[name];
						return m_columns[index];
					}
					else throw new IndexOutOfRangeException();
				}
			}
			/// <summary>
			/// Positional access by list index; an index out of range throws from List.
			/// </summary>
			public DataColumn this[int index]
			{
				get { return m_columns[index]; }
			}
		}

		#endregion

		#region Data Fields

		/// <summary>
		/// Holds one value for one column inside a reader or writer; the column supplies the name
		/// and the data type.
		/// </summary>
		public class DataField
		{
			private DataColumn m_column = null;
			private object m_value = null;


			protected internal DataField(DataColumn column)
			{
				m_column = column;
			}


			/// <summary>
			/// Formats through string.Format, so a null value gives an empty string.
			/// </summary>
			public string AsString
			{
				get { return string.Format("{0}", this.Value); }
			}

			public DataColumn Column
			{
				get { return m_column; }
			}

			public MelveNixDbType DataType
			{
				get { return m_column.DataType; }
			}

			public string Name
			{
				get { return m_column.Name; }
			}

			public bool IsNull
			{
				get { return (m_value == null); }
			}

			/// <summary>
			/// True only for a non-null Real or Float value that converts to a double NaN; null and
			/// every other type give false.
			/// </summary>
			public bool IsNaN
			{
				get
				{
					if (m_value != null)
					{
						switch (m_column.DataType)
						{
							case MelveNixDbType.Real:
							case MelveNixDbType.Float:
								double d = System.Convert.ToDouble(m_value);
								return double.IsNaN(d);
						}
					}
					return false;
				}
			}

			public object GetValue()
			{
				return m_value;
			}

			/// <summary>
			/// Null and DBNull are both stored as null, so IsNull also covers database nulls. Any
			/// other value is converted with Convert.ChangeType to the type that ToSystemType gives
			/// for the column's data type; a value that cannot be converted throws there.
			/// </summary>
			public void SetValue(object value)
			{
				if ((value == null) || (value == System.DBNull.Value))
					m_value = null;
				else
				{
					m_value = System.Convert.ChangeType(value, m_column.DataType.ToSystemType());
				}
			}

			public object Value
			{
				get
				{
					return GetValue();
				}
				set
				{
					SetValue(value);
				}
			}
		}

		/// <summary>
		/// Ordered set of fields, one per column in column order, with a name-to-index map. The set
		/// is fixed at construction because Add is private, so positions line up with DataColumns
		/// indexes, which DataWriter relies on for its parameters.
		/// </summary>
		public class DataFields : IEnumerable<DataField>
		{
			private class DataFieldList : List<DataField>
			{
				public DataFieldList()
					: base(50)
				{
				}
			}
			private class DataFieldNameMap : Dictionary<string, int>
			{
				public DataFieldNameMap()
					: base(50)
				{
				}
			}


			private DataFieldList m_fields;
			private DataFieldNameMap m_names;


			/// <summary>
			/// Builds one field per column in enumeration order; a repeated name would throw
			/// DuplicateNameException, though DataColumns.Add already refuses duplicates.
			/// </summary>
			protected internal DataFields(DataColumns columns)
			{
				m_fields = new DataFieldList();
				m_names = new DataFieldNameMap();

				foreach (DataColumn c in columns)
				{
					Add(c);
				}
			}


			IEnumerator<DataField> IEnumerable<DataField>.GetEnumerator()
			{
				return m_fields.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return m_fields.GetEnumerator();
			}


			private void Add(DataColumn column)
			{
				if (Contains(column.Name)) throw new DuplicateNameException();

				m_fields.Add(new DataField(column));
				m_names.Add(column.Name, m_fields.Count - 1);
			}

			public bool Contains(string name)
			{
				return m_names.ContainsKey(name);
			}

			public int Count
			{
				get { return m_fields.Count; }
			}

			/// <summary>
			/// An unknown name throws ArgumentException that quotes the name.
			/// </summary>
			public DataField this[string name]
			{
				get
				{
					if (Contains(name))
					{
						int index = m_names[name];
						return m_fields[index];
					}
					throw new ArgumentException(string.Format("A field named '{0}' was not found.", name));
				}
			}
			public DataField this[int index]
			{
				get { return m_fields[index]; }
			}
		}

		#endregion

		#region DataReader

		/// <summary>
		/// Forward-only row reader over one SELECT. Each Read copies the current row into Fields,
		/// so callers read values through Fields rather than through the OLE DB reader.
		/// </summary>
		public class DataReader : IDisposable
		{
			private OleDbDataReader m_reader;
			private DataFields m_fields;


			/// <summary>
			/// Runs the query at once. Fields come from the column set, so columns the query
			/// returns that are not in the set, such as ID, are not exposed.
			/// </summary>
			protected internal DataReader(OleDbConnection connection, string sql, DataColumns columns)
			{
				using (OleDbCommand command = connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = sql;
					m_reader = command.ExecuteReader();
				}

				m_fields = new DataFields(columns);
			}


			void IDisposable.Dispose()
			{
				Close();
				GC.SuppressFinalize(this);
			}


			/// <summary>
			/// Copies each value by name through GetOrdinal, so the order of columns in the query
			/// does not matter. When there is no further row, every field is set to null and false
			/// is returned.
			/// </summary>
			public bool Read()
			{
				bool success = ((m_reader != null) && (m_reader.Read()));

				foreach (DataField f in m_fields)
				{
					int i = m_reader.GetOrdinal(f.Name);
					f.Value = (success ? m_reader.GetValue(i) : null);
				}

				return success;
			}

			/// <summary>
			/// A second call returns at once, because the reader is set to null after it is
			/// disposed.
			/// </summary>
			public void Close()
			{
				if (m_reader == null) return;
				
				m_reader.Dispose();
				m_reader = null;
			}


			public DataFields Fields
			{
				get { return m_fields; }
			}
		}

		#endregion

		#region DataWriter

		/// <summary>
		/// Appends rows to the Data table with one reusable parameterized INSERT. Callers set
		/// values in Fields and then call Write for each row; Write does not clear the fields, so a
		/// value left unchanged is written again in the next row.
		/// </summary>
		public class DataWriter : IDisposable
		{
			private DataFields m_fields = null;
			private OleDbCommand m_command = null;


			protected internal DataWriter(OleDbConnection connection, DataColumns columns)
			{
				m_command = connection.CreateCommand();
					m_fields = new DataFields(columns);
				ClearFields();

				StringBuilder fieldsList = new StringBuilder(200);
				StringBuilder paramsList = new StringBuilder(200);
				string delim = null;

				for (int i = 0; i < m_fields.Count; i++)
				{
					DataField f = m_fields[i];

					fieldsList.AppendFormat("{0}[{1}]", delim, f.Name);

					string paramName = string.Format("@field{0}", i);
					paramsList.AppendFormat("{0}{1}", delim, paramName);

					OleDbParameter p = m_command.Parameters.Add(paramName, f.DataType.ToOleDbType());
					p.Direction = ParameterDirection.Input;
					p.IsNullable = true;

					// delim is null for the first item, so no leading comma is written.
					if (delim == null) delim = ",";
				}

				m_command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", DataTable.Name, fieldsList.ToString(), paramsList.ToString());
			}


			private void ClearFields()
			{
				foreach (DataField f in m_fields) f.Value = null;
			}


			void IDisposable.Dispose()
			{
				Close();
				GC.SuppressFinalize(this);
			}

			public void Close()
			{
				if (m_command != null) m_command.Dispose();
				m_command = null;
			}

			/// <summary>
			/// Returns false once the writer is closed. Copies each field into the parameter at the
			/// same index, turning null into DBNull, and reports whether the insert affected a row.
			/// </summary>
			public bool Write()
			{
				if (m_command == null) return false;

				for (int i = 0; i < m_command.Parameters.Count; i++)
				{
					object value = m_fields[i].Value;
					if (value == null) value = DBNull.Value;

					m_command.Parameters[i].Value = value;
				}

				int recordsAffected = m_command.ExecuteNonQuery();
				return (recordsAffected > 0);
			}


			public DataFields Fields
			{
				get { return m_fields; }
			}
		}

		#endregion


		#region Exceptions

		/// <summary>
		/// Base type of the errors raised for data-file rules, such as a reserved column name.
		/// </summary>
		public class DataFileException : DocumentException
		{
			public DataFileException()
				: base()
			{
			}
			public DataFileException(string message)
				: base(message)
			{
			}
			public DataFileException(string message, Exception innerException)
				: base(message, innerException)
			{
			}
		}

		/// <summary>
		/// Thrown when a read-only column or column set is changed; after DoNew or DoOpen the
		/// Columns set is read-only.
		/// </summary>
		public class ReadOnlyException : DataFileException
		{
			public ReadOnlyException() : base()
			{
			}
			public ReadOnlyException(string message) : base(message)
			{
			}
		}

		#endregion
		

		#region Constructors

		public MelveNixDataFile()
			: base()
		{
		}


		~MelveNixDataFile()
		{
			//
			// If the destructor runs it means Dispose was not called -->
			// so close from here...
			Close();
		}

		#endregion

		#region Private Methods...

		/// <summary>
		/// Runs Close only once; m_disposed makes later calls do nothing, and SuppressFinalize
		/// stops the finalizer from closing again.
		/// </summary>
		public void Dispose()
		{
			if (!m_disposed)
			{
				// First  close...
				Close();

				m_disposed = true;
				GC.SuppressFinalize(this);
			}
		}


		/// <summary>
		/// Creates the Columns table and writes one row per column in Columns order, storing type,
		/// role and units as their enum names. The auto-number ID records that order, and
		/// LoadColumns restores it with ORDER BY ID. One command is reused: after CREATE TABLE its
		/// text is replaced and its four positional text parameters are filled for each row.
		/// </summary>
		private void CreateColumnsTable(OleDbConnection connection)
		{
			using (OleDbCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.Text;

				System.Text.StringBuilder cmd = new System.Text.StringBuilder(200);

				#region Table...

				cmd.AppendFormat("CREATE TABLE {0}", ColumnsTable.Name);
				cmd.Append("(");
				cmd.AppendFormat("{0} COUNTER CONSTRAINT PrimaryKey PRIMARY KEY", ColumnsTable.Fields.ID);
				cmd.AppendFormat(",{0} TEXT NOT NULL", ColumnsTable.Fields.Name);
				cmd.AppendFormat(",{0} TEXT NOT NULL", ColumnsTable.Fields.DataType);
				cmd.AppendFormat(",{0} TEXT NOT NULL", ColumnsTable.Fields.DataValueType);
				cmd.AppendFormat(",{0} TEXT NOT NULL", ColumnsTable.Fields.Units);

				cmd.Append(")");

				command.CommandText = cmd.ToString();
				command.ExecuteNonQuery();

				#endregion

				#region Insert Command...

				// Empties the builder so the INSERT text starts afresh.
				cmd.Length = 0;

				cmd.AppendFormat("INSERT INTO {0}", ColumnsTable.Name);
				cmd.AppendFormat("({0}, {1}, {2}, {3})",
					ColumnsTable.Fields.Name,
					ColumnsTable.Fields.DataType,
					ColumnsTable.Fields.DataValueType,
					ColumnsTable.Fields.Units
				);

				cmd.Append("VALUES");
				cmd.AppendFormat("(@{0}, @{1}, @{2}, @{3})",
					ColumnsTable.Fields.Name,
					ColumnsTable.Fields.DataType,
					ColumnsTable.Fields.DataValueType,
					ColumnsTable.Fields.Units
				);

				command.CommandText = cmd.ToString();

				//--
				command.Parameters.Add(string.Format("@{0}", ColumnsTable.Fields.Name), MelveNixDbType.Text.ToOleDbType());
				command.Parameters.Add(string.Format("@{0}", ColumnsTable.Fields.DataType), MelveNixDbType.Text.ToOleDbType());
				command.Parameters.Add(string.Format("@{0}", ColumnsTable.Fields.DataValueType), MelveNixDbType.Text.ToOleDbType());
				command.Parameters.Add(string.Format("@{0}", ColumnsTable.Fields.Units), MelveNixDbType.Text.ToOleDbType());

				//--
				foreach (DataColumn column in this.Columns)
				{
					command.Parameters[0].Value = column.Name;
					command.Parameters[1].Value = column.DataType.ToString();
					command.Parameters[2].Value = column.DataValueType.ToString();
					command.Parameters[3].Value = column.Units.ToString();

					command.ExecuteNonQuery();
				}

				#endregion
			}
		}

		/// <summary>
		/// Creates an empty password-protected Jet database through ADOX after deleting any file
		/// already at the path. The password comes from GetPassword, the same source OpenDatabase
		/// uses, so the two stay matched.
		/// </summary>
		private void CreateDatabaseFile(string filename)
		{
			// Make sure any existing file is deleted...
			File.Delete(filename);

			System.Text.StringBuilder connectionString = new System.Text.StringBuilder(100);

			// Create an Microsoft Access DataBase File (.MDB)
			connectionString.Append("Provider=Microsoft.Jet.OLEDB.4.0;");

			// Data File Path and Filename
			connectionString.AppendFormat("Data Source={0};", filename);

			connectionString.Append("Jet OLEDB:Engine Type=5;");

			// Data Source Password...
			connectionString.AppendFormat("Jet OLEDB:Database Password={0};", GetPassword());

			CatalogClass catalog = new CatalogClass();
			catalog.Create(connectionString.ToString());

			// The catalog keeps its ADO connection open after Create; closing it releases the file
			// before OpenDatabase opens it again through OLE DB.
			if (catalog.ActiveConnection is Connection)
			{
				((Connection)catalog.ActiveConnection).Close();
			}
		}


		/// <summary>
		/// Creates the Data table: an auto-number ID key followed by one column for each entry in
		/// Columns. Names are bracketed so names with spaces are accepted, and each type is the
		/// upper-cased name of the SqlDbType that the column's type maps to.
		/// </summary>
		private void CreateDataTable(OleDbConnection connection)
		{
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(200);

			#region Table...

			cmd.AppendFormat("CREATE TABLE {0}", DataTable.Name);
			cmd.Append("(");
			cmd.AppendFormat("{0} COUNTER CONSTRAINT PrimaryKey PRIMARY KEY", DataTable.Fields.ID);

			foreach (DataColumn column in this.Columns)
			{
				cmd.AppendFormat(",[{0}] {1}", column.Name, column.DataType.ToSqlDbType().ToString().ToUpper());
			}

			cmd.Append(")");

			OleDbCommand command = connection.CreateCommand();
			try
			{
				command.CommandType = CommandType.Text;
				command.CommandText = cmd.ToString();
				command.ExecuteNonQuery();
			}
			finally
			{
				if (command != null) command.Dispose();
			}

			#endregion
		}

		/// <summary>
		/// Creates the FileInfo table and inserts its single row: the format name and version
		/// constants, the current time and the title held in m_fileInfo.
		/// </summary>
		private void CreateFileTable(OleDbConnection connection)
		{
			using (OleDbCommand command = connection.CreateCommand())
			{
				command.CommandType = CommandType.Text;

				System.Text.StringBuilder cmd = new System.Text.StringBuilder(200);

				#region Table...

				cmd.AppendFormat("CREATE TABLE {0}", FileInfoTable.Name);
				cmd.Append("(");
				cmd.AppendFormat("[{0}] COUNTER CONSTRAINT PrimaryKey PRIMARY KEY", FileInfoTable.Fields.ID);
				cmd.AppendFormat(",[{0}] TEXT NOT NULL", FileInfoTable.Fields.Format);
				cmd.AppendFormat(",[{0}] REAL NOT NULL", FileInfoTable.Fields.Version);
				cmd.AppendFormat(",[{0}] DATETIME NOT NULL", FileInfoTable.Fields.DateCreated);
				cmd.AppendFormat(",[{0}] TEXT NOT NULL", FileInfoTable.Fields.Title);

				cmd.Append(")");

				command.CommandText = cmd.ToString();
				command.ExecuteNonQuery();

				#endregion
				
				#region Insert Command...

				cmd.Length = 0;

				cmd.AppendFormat("INSERT INTO {0}", FileInfoTable.Name);
				cmd.AppendFormat("([{0}], [{1}], [{2}], [{3}])", 
					FileInfoTable.Fields.Format,
					FileInfoTable.Fields.Version, 
					FileInfoTable.Fields.DateCreated,
					FileInfoTable.Fields.Title
				);

				cmd.Append("VALUES");
				cmd.AppendFormat("(@{0}, @{1}, @{2}, @{3})",
					FileInfoTable.Fields.Format,
					FileInfoTable.Fields.Version,
					FileInfoTable.Fields.DateCreated,
					FileInfoTable.Fields.Title
				);
				
				command.CommandText = cmd.ToString();

				//--
				command.Parameters.Add(string.Format("@{0}", FileInfoTable.Fields.Format), MelveNixDbType.Text.ToOleDbType());
				command.Parameters.Add(string.Format("@{0}", FileInfoTable.Fields.Version), MelveNixDbType.Real.ToOleDbType());
				command.Parameters.Add(string.Format("@{0}", FileInfoTable.Fields.DateCreated), MelveNixDbType.DateTime.ToOleDbType());
				command.Parameters.Add(string.Format("@{0}", FileInfoTable.Fields.Title), MelveNixDbType.Text.ToOleDbType());

				//--
				command.Parameters[0].Value = Constants.FileFormat;
				command.Parameters[1].Value = Constants.FileVersion;
				command.Parameters[2].Value = DateTime.Now;
				command.Parameters[3].Value = m_fileInfo.Title;

				command.ExecuteNonQuery();

				#endregion
			}
		}

		/// <summary>
		/// Builds the three tables on the given connection. CreateColumnsTable and CreateDataTable
		/// both read Columns, so the columns must be defined before a new file is created.
		/// </summary>
		private void CreateTables(OleDbConnection connection)
		{
			CreateFileTable(connection);
			CreateColumnsTable(connection);
			CreateDataTable(connection);
		}

		/// <summary>
		/// Closes and disposes the connection, ignores any exception from doing so, and leaves
		/// m_connection null in every case, so it also runs when nothing is open.
		/// </summary>
		private void CloseDatabase()
		{
			try
			{
				if (m_connection != null)
				{
					m_connection.Close();
					m_connection.Dispose();
				}
			}
			catch
			{
			}
			m_connection = null;
		}


		/// <summary>
		/// Builds a new file in three steps: create the empty database, open a connection to it,
		/// then create the tables on that connection.
		/// </summary>
		private void Create(string filename)
		{
			CreateDatabaseFile(filename);
			OpenDatabase(filename);
			CreateTables(m_connection);
		}


		private void CheckFormat()
		{
		}

		/// <summary>
		/// Writes a UTF-8 CSV over any existing file: a header line from Columns, where a column
		/// Temp whose units abbreviate to C appears as Temp (C), then one line per row from
		/// CreateReader. Header and rows share the Columns order, and ID is not written. The reader
		/// and the stream are closed in finally blocks even when a row fails.
		/// </summary>
		private void ExportCSV(string filename)
		{
			// Make sure any existing file is deleted...
			File.Delete(filename);

			StreamWriter writer = new StreamWriter(filename, false, System.Text.Encoding.UTF8);

			StringBuilder sb = new StringBuilder(1000);
			try
			{
				//
				// Column Names & Units...
				{
					int startIndex = 0;
					int lastIndex = (Columns.Count - 1);

					sb.Length = 0;
					for (int i = startIndex; i <= lastIndex; i++)
					{
						DataColumn column = Columns[i];
						string abbr = column.Units.GetAbbreviation();
						if (string.IsNullOrEmpty(abbr)) sb.Append(column.Name);
						else
						{
							sb.AppendFormat("{0} ({1})", column.Name, abbr);
						}
						// A comma goes only between columns, so three columns give two commas.
						if (i < lastIndex) sb.Append(",");
					}
					writer.WriteLine(sb.ToString());
				}

				DataReader reader = CreateReader();
				try
				{
					while (reader.Read())
					{
						int startIndex = 0;
						int lastIndex = (reader.Fields.Count - 1);

						sb.Length = 0;
						for (int i = startIndex; i <= lastIndex; i++)
						{
							DataField f = reader.Fields[i];
							switch (f.DataType)
							{
								case MelveNixDbType.DateTime:
									// Dates use a fixed layout regardless of culture. Text is
									// wrapped in quotes, and a quote inside the text is
									// doubled.
									sb.AppendFormat("{0:yyyy/MM/dd HH:mm:ss}", f.Value);
									break;
									
								case MelveNixDbType.Text:
									sb.AppendFormat("\"{0}\"", f.AsString.Replace("\"", "\"\""));
									break;
									
								default:
									sb.Append(f.AsString);
									break;
							}
							if (i < lastIndex) sb.Append(",");
						}
						writer.WriteLine(sb.ToString());
					}
				}
				finally
				{
					reader.Close();
				}
			}
			finally
			{
				writer.Flush();
				writer.Close();
				writer.Dispose();
			}
		}


		/// <summary>
		/// Supplies the database password to both CreateDatabaseFile and OpenDatabase; changing
		/// what it returns stops files made earlier from opening.
		/// </summary>
		private string GetPassword()
		{
			return GetType().Namespace;
		}


		/// <summary>
		/// Rebuilds Columns from the Columns table in ID order. Type and role are parsed with
		/// Enum.Parse, which throws on a name that is not an enum member, and units with
		/// UnitsTool.ParseUnits, with Units.None passed as the default. The set is then made
		/// read-only, so columns cannot be changed while the file is open.
		/// </summary>
		private void LoadColumns()
		{
			Type dbType = typeof(MelveNixDbType);
			Type dataValueType = typeof(DataValueType);

			m_columns = new DataColumns();
			using (OleDbCommand command = m_connection.CreateCommand())
			{
				command.CommandType = CommandType.Text;

				StringBuilder sql = new StringBuilder(100);
				sql.AppendFormat("SELECT {0}, {1}, {2}, {3}", 
					ColumnsTable.Fields.Name,
					ColumnsTable.Fields.DataType,
					ColumnsTable.Fields.DataValueType,
					ColumnsTable.Fields.Units
				);
				sql.AppendFormat(" FROM {0} ORDER BY {1}", ColumnsTable.Name, ColumnsTable.Fields.ID);

				command.CommandText = sql.ToString();

				OleDbDataReader reader = command.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						DataColumn c = m_columns.Add(
							reader.GetString(0),	// Name
							(MelveNixDbType)Enum.Parse(dbType, reader.GetString(1)),	// DataType
							(DataValueType)Enum.Parse(dataValueType, reader.GetString(2))	// DataValueType
						);
						c.Units = LORRIRIA.UnitsTool.ParseUnits(reader.GetString(3), Units.None);
					}
				}
				finally
				{
					reader.Close();
					reader.Dispose();
				}
			}
			m_columns.SetReadOnly(true);
		}

		/// <summary>
		/// Reads the first FileInfo row by ID into m_fileInfo; when there is no row the current
		/// values remain. Any failure, such as a missing table or a wrong column type, is rethrown
		/// as a DocumentFormatException. It also empties Columns, which LoadColumns then refills.
		/// </summary>
		private void LoadFileInfo()
		{
			Type dbType = typeof(MelveNixDbType);
			Type dataValueType = typeof(DataValueType);

			m_columns = new DataColumns();
			try
			{
				using (OleDbCommand command = m_connection.CreateCommand())
				{
					command.CommandType = CommandType.Text;

					StringBuilder sql = new StringBuilder(100);
					sql.AppendFormat(" SELECT TOP 1 {0}, {1}, {2}, {3}",
						FileInfoTable.Fields.Format,
						FileInfoTable.Fields.Version,
						FileInfoTable.Fields.DateCreated,
						FileInfoTable.Fields.Title
					);
					sql.AppendFormat(" FROM {0}", FileInfoTable.Name, FileInfoTable.Fields.ID);
					sql.AppendFormat(" ORDER BY {0}", FileInfoTable.Fields.ID);

					command.CommandText = sql.ToString();

					OleDbDataReader reader = command.ExecuteReader();
					try
					{
						if (reader.Read())
						{
							m_fileInfo.Format = reader.GetString(0);
							m_fileInfo.Version = reader.GetFloat(1);
							m_fileInfo.DateCreated = reader.GetDateTime(2);
							m_fileInfo.Title = reader.GetString(3);
						}
					}
					finally
					{
						reader.Close();
						reader.Dispose();
					}
				}
			}
			catch (Exception innerException)
			{
				ThrowInvalidFileFormatException(innerException);
			}
		}


		/// <summary>
		/// Closes any current connection first, then opens the file with the Jet 4.0 provider and
		/// the shared password. On failure no connection is left and the error becomes a
		/// DocumentFormatException that carries the original as its inner exception.
		/// </summary>
		private void OpenDatabase(string filename)
		{
			CloseDatabase();
			try
			{
				System.Text.StringBuilder connectionString = new System.Text.StringBuilder(100);

				// OLEDB Provider...
				connectionString.Append("Provider=Microsoft.Jet.OLEDB.4.0;");

				// Data File Path and Filename
				connectionString.AppendFormat("Data Source={0};", filename);

				// Data Source Password...
				connectionString.AppendFormat("Jet OLEDB:Database Password={0};", GetPassword());

				m_connection = new OleDbConnection(connectionString.ToString());
				m_connection.Open();
			}
			catch (Exception ex)
			{
				CloseDatabase();
				ThrowInvalidFileFormatException(ex);
			}
		}

		/// <summary>
		/// Always throws; the message is built from the dialog title, which gives Invalid MelveNix
		/// Data File Format.
		/// </summary>
		private void ThrowInvalidFileFormatException(Exception innerException)
		{
			throw new DocumentFormatException(string.Format("Invalid {0} Format", FileDialog.Title), innerException);
		}

		#endregion

		#region Document Overrides...

		/// <summary>
		/// Creates the file from the columns the caller defined, then reloads them from the file,
		/// which leaves Columns read-only.
		/// </summary>
		protected override void DoNew(string filename)
		{
			Create(filename);
			LoadColumns();
		}

		/// <summary>
		/// The connection must exist before either load, and LoadFileInfo empties Columns before
		/// LoadColumns refills them, so this order is needed.
		/// </summary>
		protected override void DoOpen(string filename)
		{
			OpenDatabase(filename);
			LoadFileInfo();
			LoadColumns();
		}

		protected override void DoSave(string filename)
		{
			// Saving to the current name does nothing, because rows are written directly to the
			// open file. Saving under a new name closes the file, copies it and reopens the copy.
			// An existing target file is overwritten.
			if (filename != FileName)
			{
				CloseDatabase();
				File.Copy(FileName, filename, true);
				OpenDatabase(filename);
			}
		}

		/// <summary>
		/// Releases the connection and replaces Columns with an empty, writable set, ready for the
		/// columns of the next new file.
		/// </summary>
		protected override void DoClose()
		{
			CloseDatabase();
			m_columns = new DataColumns();
		}

		#endregion

		#region Public Methods and Properities...

		/// <summary>
		/// Settings for the open and save dialogs and for the extension check. Filter gives
		/// MelveNix Data Files (*.hdf)|*.hdf.
		/// </summary>
		public static class FileDialog
		{
			public const string Title = "MelveNix Data File";
			public const string Extension = "hdf";

			public static string DotExtension
			{
				get { return string.Format(".{0}", Extension); }
			}

			public static string Filter
			{
				get { return string.Format("{0}s (*.{1})|*.{1}", Title, Extension); }
			}

			/// <summary>
			/// Joins two dialog filter strings with a pipe, or returns the new one alone when the
			/// first is null or empty.
			/// </summary>
			private static string AddFilter(string filter, string newFilter)
			{
				if (string.IsNullOrEmpty(filter)) return newFilter;
				return string.Format("{0}|{1}", filter, newFilter);
			}

			/// <summary>
			/// True for the extension, without its dot, of the files Open accepts (case-insensitive).
			/// </summary>
			public static bool IsValidOpenFileExtension(string extension)
			{
				return string.Equals(extension, Extension, StringComparison.OrdinalIgnoreCase);
			}

			/// <summary>
			/// Sets up an open dialog for a single existing .hdf file, starting in the user's
			/// documents folder.
			/// </summary>
			public static void Initialize(OpenFileDialog dialog)
			{
				dialog.AddExtension = true;
				dialog.CheckFileExists = true;
				dialog.CheckPathExists = true;
				dialog.DefaultExt = Extension;
				dialog.DereferenceLinks = true;
				dialog.Filter = Filter;
				dialog.FilterIndex = 0;
				dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				dialog.Multiselect = false;
				dialog.RestoreDirectory = false;
				dialog.ShowHelp = false;
				dialog.ShowReadOnly = false;
				dialog.SupportMultiDottedExtensions = false;
				dialog.Title = string.Format("Open {0}", Title);
				dialog.ValidateNames = true;
			}

			/// <summary>
			/// With standard the filter lists the data file type, with export it also lists CSV,
			/// and when both flags are false standard is used. With both true the filter is the
			/// .hdf entry followed by the CSV entry and the title says Save; with export alone the
			/// title says Export. DefaultExt stays hdf in every case.
			/// </summary>
			public static void Initialize(SaveFileDialog dialog, bool standard, bool export)
			{
				if ((!standard) && (!export)) standard = true;
				string operation = (standard ? "Save" : "Export");

				dialog.AddExtension = true;
				dialog.CheckFileExists = false;
				dialog.CheckPathExists = true;

				dialog.CreatePrompt = false;
				dialog.DefaultExt = Extension;
				dialog.DereferenceLinks = true;
				if (standard) dialog.Filter = Filter;
				if (export)
				{
					dialog.Filter = AddFilter(dialog.Filter, Export.CSV.Filter);
				}
				dialog.FilterIndex = 0;

				dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

				dialog.OverwritePrompt = true;
				dialog.RestoreDirectory = false;
				dialog.SupportMultiDottedExtensions = false;

				dialog.Title = string.Format("{0} {1} As", operation, Title);
				dialog.ValidateNames = true;
			}


			public static class Export
			{
				public static class CSV
				{
					public const string Title = "Comma Delimited File";
					public const string Extension = "csv";

					public static string Filter
					{
						get { return string.Format("{0}s (*.{1})|*.{1}", Title, Extension); }
					}
				}
			}
		}

		/// <summary>
		/// Private record of the FileInfo table row; inside this class it hides System.IO.FileInfo.
		/// Its defaults hold for a new file, and LoadFileInfo overwrites them when a file is
		/// opened.
		/// </summary>
		private class FileInfo
		{
			public string Format = Constants.FileFormat;
			public float Version = Constants.FileVersion;
			public DateTime DateCreated = DateTime.Now;
			public string Title = string.Empty;
		}

		/// <summary>
		/// Names that DataColumns.Add refuses, checked with Enum.IsDefined, which is
		/// case-sensitive, so only the exact name ID is refused.
		/// </summary>
		private enum ReservedColumns
		{
			ID
		}

		public static class Constants
		{
			public const string FileFormat = "LORRIRIA.MelveNixDataFile";
			public const float FileVersion = 1.0f;
			public const uint MaxFileSize = 2147483648;
			public const int MaxColumns = 255;
		}

		private static class FileInfoTable
		{
			public const string Name = "FileInfo";

			public static class Fields
			{
				public const string ID = "ID";
				public const string Format = "Format";
				public const string Version = "Version";
				public const string DateCreated = "DateCreated";
				public const string Title = "Title";
			}
		}

		private static class ColumnsTable
		{
			public const string Name = "Columns";

			public static class Fields
			{
				public const string ID = "ID";
				public const string Name = "Name";
				public const string DataType = "DataType";
				public const string DataValueType = "DataValueType";
				public const string Units = "Units";
			}
		}

		/// <summary>
		/// Read-only while a file is open; after DoClose, and before the first DoNew, it is
		/// writable so columns can be defined.
		/// </summary>
		public DataColumns Columns
		{
			get { return m_columns; }
		}

		/// <summary>
		/// Reads every row of the Data table; an open file is required.
		/// </summary>
		public DataReader CreateReader()
		{
			CheckOpen();

			string sql = string.Format("SELECT * FROM {0}", DataTable.Name);
			return new DataReader(m_connection, sql, m_columns);
		}
		/// <summary>
		/// Selects one page by ID range: IDs above page times recordsPerPage, up to one page more.
		/// With 100 per page, page 0 gives IDs 1 to 100 and page 2 gives 201 to 300. Pages match
		/// row positions only while IDs run without gaps.
		/// </summary>
		public DataReader CreateReader(UInt16 page, UInt32 recordsPerPage)
		{
			CheckOpen();

			UInt32 skip = (UInt32)page * recordsPerPage;
			UInt32 take = skip + recordsPerPage;

			string sql = string.Format("SELECT * FROM {0} WHERE (({1} > {2}) AND ({1} <= {3}))", DataTable.Name, DataTable.Fields.ID, (UInt32)skip, (UInt32)take);

			return new DataReader(m_connection, sql, m_columns);
		}

		/// <summary>
		/// Returns a writer that appends rows; an open file is required.
		/// </summary>
		public DataWriter CreateWriter()
		{
			CheckOpen();

			return new DataWriter(m_connection, m_columns);
		}

		public void Export(string filename, ExportFormat format)
		{
			switch (format)
			{
				case ExportFormat.CSV:
					ExportCSV(filename);
					break;
			}
		}


		/// <summary>
		/// Ignored while a file is open, so it takes effect only for a new file, where
		/// CreateFileTable stores it. A null or empty value becomes the dialog title, MelveNix Data
		/// File.
		/// </summary>
		public string Title
		{
			get { return (m_fileInfo.Title as string); }

			set
			{
				// This can only be set before the file is opened...
				if (IsOpen) return;

				if (string.IsNullOrEmpty(value)) value = FileDialog.Title;
				m_fileInfo.Title = value;
			}
		}

		public DateTime DateCreated
		{
			get { return (DateTime)m_fileInfo.DateCreated; }
		}

		#endregion


		/// <summary>
		/// The open connection, or null when closed; readers, writers and every table operation use
		/// it.
		/// </summary>
		private OleDbConnection m_connection = null;
		/// <summary>
		/// Starts empty and writable so columns can be defined before a new file is created.
		/// </summary>
		private DataColumns m_columns = new DataColumns();
		private FileInfo m_fileInfo = new FileInfo();
		private bool m_disposed = false;
	}
}
