/*
 * Stores tabular records in a password-protected SQLite file made of three tables. FileInfo holds
 * one row of format, version, creation time and title, Columns holds the schema, and Data holds
 * one column per schema entry plus an integer ID. Create builds the file from the columns a caller
 * has already placed in Columns and then reloads schema and info from disk, while Open only
 * reloads them. The nested DataReader and DataWriter share the store's connection and loaded
 * columns to read or append Data rows through field collections, and Close drops the connection
 * and resets all state.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace LORRIRIA.MelveNix
{
    internal sealed class MelveNixDataFileStoreV2 : MelveNixDataFileStore
    {
        /// <summary>
        /// FileFormat and FileVersion, not the values held in m_fileInfo, are what
        /// CreateFileInfoTable writes into a new file's FileInfo row.
        /// </summary>
        public static string FileFormat = "LORRIRIA.MelveNixDataFile.SQLite";
        public static float FileVersion = 1.0F;
        /// <summary>
        /// 2147483648 is 2^31, one more than Int32.MaxValue, which is why the limit is held in a
        /// UInt32.
        /// </summary>
        public static UInt32 MaxFileSize = 2147483648u;
        public static string FileTitle = "MelveNix Data File 2";
        public static string FileExtension = "hdf2";

        public const int MaxColumns = 255;

        /// <summary>
        /// Null whenever no file is open; IsOpen is derived from it and Close returns early while
        /// it is null.
        /// </summary>
        private SQLiteConnection m_connection = null;
        /// <summary>
        /// Schema shared with Create and with every reader and writer; callers fill it through
        /// Columns before Create, and LoadColumns later replaces it with a read-only copy read back
        /// from the file.
        /// </summary>
        private MelveNixDataFileColumns m_columns = new MelveNixDataFileColumns();
        private MelveNixDataFileInfo m_fileInfo = new MelveNixDataFileInfo();

        public MelveNixDataFileStoreV2()
        {
            // Gives a new store this format's identity before any file exists; the Title set here
            // is the one CreateFileInfoTable stores in a new file.
            m_fileInfo = new MelveNixDataFileInfo(FileFormat, FileVersion, FileTitle);
        }

        /// <summary>
        /// Used only right after the file is created: the empty database is opened without a
        /// password, then ChangePassword protects it with GetPassword, the same password
        /// OpenDatabase later places in the connection string; ChangePassword needs an already open
        /// connection, hence this order.
        /// </summary>
        private void OpenNewDatabase(string filename)
        {
            if (filename == null) throw new ArgumentNullException();

            StringBuilder s = new StringBuilder();
            s.AppendFormat("Data Source={0};Version=3;", filename);

            m_connection = new SQLiteConnection(s.ToString());
            m_connection.Open();
            m_connection.ChangePassword(GetPassword());
        }

        /// <summary>
        /// Opens an existing file, passing GetPassword in the connection string so it matches the
        /// password set by OpenNewDatabase when the file was created.
        /// </summary>
        private void OpenDatabase(string filename)
        {
            if (filename == null) throw new ArgumentNullException();

            StringBuilder s = new StringBuilder();
            s.AppendFormat("Data Source={0};Version=3;", filename);
            s.AppendFormat("Password={0};", GetPassword());

            m_connection = new SQLiteConnection(s.ToString());
            m_connection.Open();
        }

        /// <summary>
        /// Stores one row per schema column as text: DataType and DataValueType as enum names and
        /// Units through ToString, which LoadColumns turns back with Enum.Parse and ParseUnits.
        /// </summary>
        private void CreateColumnsTable()
        {
            // Create and Setup Command
            using (SQLiteCommand command = m_connection.CreateCommand())
            {
                // Create Columns table
                command.CommandType = CommandType.Text;

                // Create Table
                StringBuilder sql = new StringBuilder(200);
                sql.AppendFormat("CREATE TABLE {0}", "Columns");
                sql.Append("(");
                sql.AppendFormat("{0} COUNTER CONSTRAINT PrimaryKey PRIMARY KEY", "ID");
                sql.AppendFormat(",{0} TEXT NOT NULL", "Name");
                sql.AppendFormat(",{0} TEXT NOT NULL", "DataType");
                sql.AppendFormat(",{0} TEXT NOT NULL", "DataValueType");
                sql.AppendFormat(",{0} TEXT NOT NULL", "Units");
                sql.Append(")");
                command.CommandText = sql.ToString();
                command.ExecuteNonQuery();

                // Make Insert Statement
                sql.Length = 0;
                sql.AppendFormat("INSERT INTO {0}", "Columns");
                sql.AppendFormat("({0}, {1}, {2}, {3})", "Name", "DataType", "DataValueType", "Units");
                sql.Append("VALUES");
                sql.AppendFormat("(@{0}, @{1}, @{2}, @{3})", "Name", "DataType", "DataValueType", "Units");
                command.CommandText = sql.ToString();

                // The loop below addresses these parameters by position, so their Add order must
                // stay Name, DataType, DataValueType, Units to match indexes 0 to 3.
                command.Parameters.Add(string.Format("@{0}", "Name"), MelveNixDbType.Text.ToDbType());
                command.Parameters.Add(string.Format("@{0}", "DataType"), MelveNixDbType.Text.ToDbType());
                command.Parameters.Add(string.Format("@{0}", "DataValueType"), MelveNixDbType.Text.ToDbType());
                command.Parameters.Add(string.Format("@{0}", "Units"), MelveNixDbType.Text.ToDbType());

                // Fill Table
                foreach (MelveNixDataFileColumn column in m_columns)
                {
                    // The same command and parameter objects serve every column; only their values
                    // change before each insert.
                    command.Parameters[0].Value = column.Name;
                    command.Parameters[1].Value = column.DataType.ToString();
                    command.Parameters[2].Value = column.DataValueType.ToString();
                    command.Parameters[3].Value = column.Units.ToString();

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Builds one Data column per schema entry, in m_columns order, with names in brackets so
        /// they may contain spaces or reserved words; the declared type is the upper-cased enum
        /// name returned by DataType.ToSqlDbType(), so a value named Real becomes REAL.
        /// </summary>
        private void CreateDataTable()
        {
            // Create Table
            StringBuilder sql = new StringBuilder(200);
            sql.AppendFormat("CREATE TABLE {0}", "Data");
            sql.Append("(");
            // In SQLite an INTEGER PRIMARY KEY is an alias for the rowid, so rows DataWriter
            // inserts without an ID are numbered automatically, normally 1, 2, 3 and on; the paged
            // CreateReader filters on these numbers.
            sql.Append("ID INTEGER CONSTRAINT PrimaryKey PRIMARY KEY");

            foreach (MelveNixDataFileColumn column in m_columns)
            {
                sql.AppendFormat(",[{0}] {1}", column.Name, column.DataType.ToSqlDbType().ToString().ToUpper());
            }

            sql.Append(")");

            SQLiteCommand command = m_connection.CreateCommand();

            try
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                command.ExecuteNonQuery();
            }
            finally
            {
                if (command != null) command.Dispose();
            }
        }

        /// <summary>
        /// Writes exactly one row describing the file, stamped with local time from DateTime.Now;
        /// LoadFileInfo reads only the first row back.
        /// </summary>
        private void CreateFileInfoTable()
        {
            using (SQLiteCommand command = m_connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                // Create Table
                StringBuilder sql = new StringBuilder(200);
                sql.AppendFormat("CREATE TABLE {0}", "FileInfo");
                sql.Append("(");
                sql.AppendFormat("[{0}] COUNTER CONSTRAINT PrimaryKey PRIMARY KEY", "ID");
                sql.AppendFormat(",[{0}] TEXT NOT NULL", "Format");
                sql.AppendFormat(",[{0}] REAL NOT NULL", "Version");
                sql.AppendFormat(",[{0}] DATETIME NOT NULL", "DateCreated");
                sql.AppendFormat(",[{0}] TEXT NOT NULL", "Title");
                sql.Append(")");
                command.CommandText = sql.ToString();
                command.ExecuteNonQuery();

                // Create Insert Statement
                sql.Length = 0;
                sql.AppendFormat("INSERT INTO {0}", "FileInfo");
                sql.AppendFormat("([{0}], [{1}], [{2}], [{3}])", "Format", "Version", "DateCreated", "Title");
                sql.Append("VALUES");
                sql.AppendFormat("(@{0}, @{1}, @{2}, @{3})", "Format", "Version", "DateCreated", "Title");
                command.CommandText = sql.ToString();

                command.Parameters.Add(string.Format("@{0}", "Format"), MelveNixDbType.Text.ToDbType());
                command.Parameters.Add(string.Format("@{0}", "Version"), MelveNixDbType.Real.ToDbType());
                command.Parameters.Add(string.Format("@{0}", "DateCreated"), MelveNixDbType.DateTime.ToDbType());
                command.Parameters.Add(string.Format("@{0}", "Title"), MelveNixDbType.Text.ToDbType());

                command.Parameters[0].Value = FileFormat;
                command.Parameters[1].Value = FileVersion;
                command.Parameters[2].Value = DateTime.Now;
                command.Parameters[3].Value = m_fileInfo.Title;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// All three tables must exist before Create calls LoadColumns and LoadFileInfo; the Data
        /// table's shape comes entirely from m_columns at this moment.
        /// </summary>
        private void CreateTables()
        {
            CreateFileInfoTable();
            CreateColumnsTable();
            CreateDataTable();
        }

        /// <summary>
        /// Rebuilds the schema from the Columns table in ID order and freezes it with SetReadOnly,
        /// so the column set of a created or opened file cannot be edited; Enum.Parse throws if a
        /// stored type name no longer matches an enum member, and ParseUnits is given Units.None as
        /// its default.
        /// </summary>
        private void LoadColumns()
        {
            Type dbType = typeof(MelveNixDbType);
            Type variableType = typeof(MelveNixDataFileVariableType);

            m_columns = new MelveNixDataFileColumns();

            using (SQLiteCommand command = m_connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                StringBuilder sql = new StringBuilder(100);
                sql.AppendFormat("SELECT {0}, {1}, {2}, {3}", "Name", "DataType", "DataValueType", "Units");
                sql.AppendFormat(" FROM {0} ORDER BY {1}", "Columns", "ID");
                command.CommandText = sql.ToString();

                SQLiteDataReader reader = command.ExecuteReader();

                try
                {
                    while (reader.Read())
                    {
                        m_columns.Add(
                            reader.GetString(0),							// Name
                            (MelveNixDbType)Enum.Parse(dbType, reader.GetString(1)),				// DataType
                            (MelveNixDataFileVariableType)Enum.Parse(variableType, reader.GetString(2)),	// VariableDataType
                            reader.GetString(3).ParseUnits(Units.None)						// EngineerUnits
                        );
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
        /// Copies only the first FileInfo row into m_fileInfo and leaves earlier values in place
        /// when the table has no rows; any failure, such as a missing FileInfo table, is handed to
        /// ThrowInvalidFileFormatException.
        /// </summary>
        private void LoadFileInfo()
        {
            Type dbType = typeof(MelveNixDbType);
            Type variableType = typeof(MelveNixDataFileVariableType);

            try
            {
                using (SQLiteCommand command = m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    StringBuilder sql = new StringBuilder(100);
                    sql.AppendFormat(" SELECT {0}, {1}, {2}, {3}", "Format", "Version", "DateCreated", "Title");
                    sql.AppendFormat(" FROM {0}", "FileInfo", "ID");
                    sql.AppendFormat(" ORDER BY {0}", "ID");
                    command.CommandText = sql.ToString();

                    SQLiteDataReader reader = command.ExecuteReader();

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
            catch (Exception e)
            {
                ThrowInvalidFileFormatException(e);
            }
        }

        /// <summary>
        /// Order matters: the empty file is created, opened and password-protected, the tables are
        /// built from whatever columns m_columns already holds, and only then are columns and file
        /// info reloaded so memory mirrors what was written.
        /// </summary>
        public override void Create(string filename)
        {
            if (filename == null) throw new ArgumentNullException();

            try
            {
                // Create database
                SQLiteConnection.CreateFile(filename);
            }
            catch (Exception e)
            {
                // The rethrown exception carries only the original message, not the original
                // exception object.
                throw new Exception(string.Format("Unable to create database: {0}", e.Message));
            }

            // Open the database file
            OpenNewDatabase(filename);

            // Create the necessary tables
            CreateTables();

            // Fill in local variables
            LoadColumns();
            LoadFileInfo();
        }

        /// <summary>
        /// Returns every Data row through a reader that shares this store's connection and its
        /// current column set.
        /// </summary>
        public override MelveNixDataFileReader CreateReader()
        {
            RequireOpen();

            string sql = string.Format("SELECT * FROM {0}", "Data");

            return new DataReader(m_connection, sql, m_columns);
        }

        public override MelveNixDataFileReader CreateReader(ushort page, uint recordsPerPage)
        {
            RequireOpen();

            //| Logic:
            //| Page 0 requires rows 1 to 2
            //| Page 1 requires rows 3 to 4
            //| etc
            //| minRow = Page # * Rows Per Page
            //| maxRow = minRows + Rows Per Page

            uint minRow = (uint)(page * recordsPerPage);
            // Selects the half-open ID range (minRow, maxRow]; e.g. page 2 with 50 records per
            // page gives minRow 100 and maxRow 150 and so returns IDs 101 to 150, matching rowid
            // numbering that starts at 1.
            uint maxRow = (uint)(minRow + recordsPerPage);

            string sql = string.Format("SELECT * FROM {0} WHERE (({1} > {2}) AND ({1} <= {3}))", "Data", "ID", minRow, maxRow);

            return new DataReader(m_connection, sql, m_columns);
        }

        /// <summary>
        /// The writer prepares its INSERT once from m_columns as they stand now, so it reflects the
        /// loaded schema of the open file.
        /// </summary>
        public override MelveNixDataFileWriter CreateWriter()
        {
            RequireOpen();

            return new DataWriter(m_connection, m_columns);
        }

        /// <summary>
        /// Repeats the tail of Create without building tables; a null filename is rejected by
        /// OpenDatabase with ArgumentNullException.
        /// </summary>
        public override void Open(string filename)
        {
            OpenDatabase(filename);

            LoadColumns();
            LoadFileInfo();
        }

        public override void Close()
        {
            if (!IsOpen) return;

            // Errors from closing are swallowed so the reset below still runs and IsOpen becomes
            // false; m_fileInfo is replaced by a default-constructed object, not the format
            // identity the constructor sets.
            try
            {
                // Properly Close Database Connection
                m_connection.Close();
                m_connection.Dispose();
            }
            catch
            {
            }

            // Always Clean Up Data
            m_connection = null;
            m_columns = new MelveNixDataFileColumns();
            m_fileInfo = new MelveNixDataFileInfo();
        }

        // File Info
        public override MelveNixDataFileColumns Columns { get { return m_columns; } }
        public override MelveNixDataFileInfo FileInfo { get { return m_fileInfo; } }
        public override bool IsOpen { get { return (m_connection == null) ? false : true; } }

        /// <summary>
        /// These getters expose the static identity fields through the base class's overridable
        /// members.
        /// </summary>
        public override string GetFileFormat()
        {
            return FileFormat;
        }

        public override float GetFileVersion()
        {
            return FileVersion;
        }

        public override UInt32 GetMaxFileSize()
        {
            return MaxFileSize;
        }

        public override string GetFileTitle()
        {
            return FileTitle;
        }

        public override string GetFileExtension()
        {
            return FileExtension;
        }

        /// <summary>
        /// Wraps a SQLiteDataReader opened on a query and exposes each row through a field
        /// collection built from the store's columns; fields are matched to result columns by name,
        /// not by position.
        /// </summary>
        private class DataReader : MelveNixDataFileReader
        {
            private SQLiteDataReader m_reader;
            private MelveNixDataFileFields m_fields;
            private bool m_disposed = false;

            protected internal DataReader(SQLiteConnection connection, string sql, MelveNixDataFileColumns columns)
            {
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    // Create the reader
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    m_reader = command.ExecuteReader();
                }

                m_fields = new MelveNixDataFileFields(columns);
            }

            /// <summary>
            /// m_disposed makes repeated Dispose calls harmless, and Close runs only on explicit
            /// disposal, not from a finalizer.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (!m_disposed)
                {
                    if (disposing)
                    {
                        Close();
                    }

                    m_disposed = true;
                }

                base.Dispose(disposing);
            }

            public override bool Read()
            {
                // Each field is filled by looking up its name with GetOrdinal, so the column order
                // of SELECT * does not matter; once no row remains, every field is set to null
                // instead of keeping the last row's values.
                bool result = (m_reader == null) ? false : m_reader.Read();

                // Load data into fields
                foreach (MelveNixDataFileField field in m_fields)
                {
                    int ordinal = m_reader.GetOrdinal(field.Name);
                    field.Value = result ? m_reader.GetValue(ordinal) : null;
                }

                return result;
            }

            public override void Close()
            {
                // A second Close does nothing because m_reader is already null.
                if (m_reader == null) return;

                m_reader.Dispose();
                m_reader = null;
            }

            public override MelveNixDataFileFields Fields { get { return m_fields; } }
        }

        /// <summary>
        /// Appends rows to Data through one prepared INSERT whose parameters are filled from the
        /// field collection on each Write.
        /// </summary>
        private class DataWriter : MelveNixDataFileWriter
        {
            private MelveNixDataFileFields m_fields;
            private SQLiteCommand m_command;
            private bool m_disposed = false;

            protected internal DataWriter(SQLiteConnection connection, MelveNixDataFileColumns columns)
            {
                m_command = connection.CreateCommand();

                // Populate fields
                m_fields = new MelveNixDataFileFields(columns);

                // Set all values to null
                ClearFields();

                // Build insert sql string
                //| INSERT INTO [Dog] ([Name], [Birthdate], [Deleted])VALUES(@Name, @Birthdate, @Deleted)
                StringBuilder sql = new StringBuilder(200);
                StringBuilder values = new StringBuilder(200);
                string comma = null;

                // Columns, placeholders and parameters are built in one loop, so parameter i
                // belongs to field i; comma is null on the first pass and AppendFormat renders it
                // as nothing, so fields Temp and Flow give INSERT INTO Data ([Temp],[Flow]) VALUES
                // (@field0,@field1).
                for (int i = 0; i < m_fields.Count; i++)
                {
                    MelveNixDataFileField field = m_fields[i];

                    // Column: [<column name>], [<column name>], etc
                    sql.AppendFormat("{0}[{1}]", comma, field.Name);

                    // Value: @field3, @field5, etc
                    string value = string.Format("@field{0}", i);
                    values.AppendFormat("{0}{1}", comma, value);

                    // Add parameter
                    SQLiteParameter parameter = m_command.Parameters.Add(value, field.DataType.ToDbType());
                    parameter.Direction = ParameterDirection.Input;
                    parameter.IsNullable = true;

                    // Add comma for rest of fields
                    if (comma == null) comma = ",";
                }

                // Store SQL Statement
                m_command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", "Data", sql.ToString(), values.ToString());
            }

            /// <summary>
            /// Called from the constructor only; Write does not clear fields, so values left in
            /// them are written again by the next Write unless replaced.
            /// </summary>
            private void ClearFields()
            {
                foreach (MelveNixDataFileField field in m_fields) field.Value = null;
            }

            protected override void Dispose(bool disposing)
            {
                if (!m_disposed)
                {
                    if (disposing)
                    {
                        Close();
                    }

                    m_disposed = true;
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// After Close, Write returns false at once because m_command is null.
            /// </summary>
            public override void Close()
            {
                if (m_command != null) m_command.Dispose();
                m_command = null;
            }

            /// <summary>
            /// ID is left out of the INSERT, so SQLite assigns the next row number; the result is
            /// true when the insert affected at least one row.
            /// </summary>
            public override bool Write()
            {
                // See if file is still open
                if (m_command == null) return false;

                // Set Command Parameters
                for (int i = 0; i < m_command.Parameters.Count; i++)
                {
                    // Get Value
                    object data = m_fields[i].Value;

                    // Must set it to DBNull rather than null
                    if (data == null) data = DBNull.Value;

                    // Set Value
                    m_command.Parameters[i].Value = data;
                }

                // Execute commands
                int rows = m_command.ExecuteNonQuery();

                // Command must be successful
                return rows > 0;
            }

            public override MelveNixDataFileFields Fields { get { return m_fields; } }
        }
    }
}
