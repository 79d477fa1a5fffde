/*
 * Keeps a data file as a password-protected Access database reached through OLE DB, behind an
 * abstract store contract with one concrete version. Create deletes any existing file, makes an
 * empty database with ADOX, and connects to it. It then writes three tables: file info, the column
 * schema taken from the Columns collection, and a Data table with one SQL column per schema
 * column. Finally it reads the schema and info back, while Open only connects and reads them back.
 * All state hangs on one connection: IsOpen means it is set, and Close disposes it and resets the
 * column and info objects. Nested readers and writers borrow that connection without owning it and
 * move row values through a field set built from the columns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Base contract for a versioned data file store; the protected helpers give every
    /// implementation the same password source, open/closed guards and format error.
    /// </summary>
    internal abstract class MelveNixDataFileStore
    {
        public abstract void Create(String filename);
        public abstract void Open(String filename);
        public abstract void Close();

        public abstract MelveNixDataFileReader CreateReader();
        public abstract MelveNixDataFileReader CreateReader(UInt16 page, uint recordsPerPage);

        public abstract MelveNixDataFileWriter CreateWriter();

        public abstract String GetFileFormat();
        public abstract Single GetFileVersion();
        public abstract UInt32 GetMaxFileSize();
        public abstract String GetFileTitle();
        public abstract String GetFileExtension();

        public abstract MelveNixDataFileColumns Columns { get; }
        public abstract MelveNixDataFileInfo FileInfo { get; }
        public abstract Boolean IsOpen { get; }

        /// <summary>
        /// Create and Open put this value into the connection string as the database password, so a
        /// file made by a store in one namespace opens only through a store type whose namespace
        /// gives the same value.
        /// </summary>
        protected String GetPassword()
        {
            return this.GetType().Namespace;
        }

        protected void RequireOpen()
        {
            // The exception carries no message; the caller only learns that the store was in the
            // wrong state.
            if (!this.IsOpen) throw new InvalidOperationException();
        }

        protected void RequireClosed()
        {
            if (this.IsOpen) throw new InvalidOperationException();
        }

        /// <summary>
        /// Always throws and never returns; LoadFileInfo depends on this to turn any read failure
        /// into one format error that names the file title.
        /// </summary>
        protected void ThrowInvalidFileFormatException(Exception innerException)
        {
            throw new DocumentFormatException(String.Format("Invalid {0} Format", this.GetFileTitle()), innerException);
        }
    }

    internal sealed class MelveNixDataFileStoreV1 : MelveNixDataFileStore
    {
        /// <summary>
        /// 65535 shifted right by 8 gives 255.
        /// </summary>
        public const Int32 MaxColumns = UInt16.MaxValue >> 8;

        public static String FileFormat = "LORRIRIA.MelveNixDataFile";
        public static Single FileVersion = 1.0f;
        /// <summary>
        /// int.MaxValue + 1 is 2147483648, which fits in UInt32 but not in Int32; that is why the
        /// cast comes before the addition.
        /// </summary>
        public static UInt32 MaxFileSize = (UInt32)int.MaxValue + 1U; // 0x80000000;
        public static String FileTitle = "MelveNix Data File";
        public static String FileExtension = "hdf";

        /// <summary>
        /// Null means closed; IsOpen reads nothing else.
        /// </summary>
        private OleDbConnection m_connection = null;
        /// <summary>
        /// Before Create, this collection holds the columns a caller added through Columns, and the
        /// create methods write them out. After a load it is replaced by the file's schema and made
        /// read-only.
        /// </summary>
        private MelveNixDataFileColumns m_columns = new MelveNixDataFileColumns();
        private MelveNixDataFileInfo m_fileInfo = new MelveNixDataFileInfo();

        public MelveNixDataFileStoreV1()
        {
            // The field initializer's empty info is replaced here so that CreateFileInfoTable has
            // a title to write.
            this.m_fileInfo = new MelveNixDataFileInfo(FileFormat, FileVersion, FileTitle);
        }

        private void OpenDatabase(String filename)
        {
            if (filename == null) throw new ArgumentNullException();

            Exception error;
            // The provider is picked by operating system bit width: ACE on 64-bit, Jet otherwise.
            // Create picks the same way, so a file is always reopened through the same provider
            // that made it.
            if (PlatformInfo.GetOperatingSystemBits() == 64)
            {
                if (!TryOpenAceDatabase(filename, out error))
                {
                    // By this point TryOpenAceDatabase has already shown a message box; this
                    // exception carries only its message text.
                    throw new Exception(String.Format("Unable to open database: {0}", error.Message));
                }

            }
            else
            {
                if (!TryOpenJetDatabase(filename, out error))
                {
                    throw new Exception(String.Format("Unable to open database: {0}", error.Message));
                }
            }
        }

        /// <summary>
        /// Writes the schema: one row per column, in collection order. The COUNTER ID records that
        /// order, and LoadColumns reads it back with ORDER BY ID.
        /// </summary>
        private void CreateColumnsTable()
        {
            using (OleDbCommand command = this.m_connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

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

                sql.Length = 0;
                sql.AppendFormat("INSERT INTO {0}", "Columns");
                sql.AppendFormat("({0}, {1}, {2}, {3})", "Name", "DataType", "DataValueType", "Units");
                sql.Append("VALUES");
                // OLE DB matches parameters by position, not by name, so the four Parameters.Add
                // calls below must stay in the same order as these placeholders.
                sql.AppendFormat("(@{0}, @{1}, @{2}, @{3})", "Name", "DataType", "DataValueType", "Units");
                command.CommandText = sql.ToString();
                command.Parameters.Add(String.Format("@{0}", "Name"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.Text));
                command.Parameters.Add(String.Format("@{0}", "DataType"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.Text));
                command.Parameters.Add(String.Format("@{0}", "DataValueType"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.Text));
                command.Parameters.Add(String.Format("@{0}", "Units"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.Text));

                // The command is prepared once, and only the parameter values change for each
                // column row. An empty collection leaves the table with no rows.
                foreach (MelveNixDataFileColumn column in this.m_columns)
                {
                    command.Parameters[0].Value = column.Name;
                    command.Parameters[1].Value = column.DataType.ToString();
                    command.Parameters[2].Value = column.DataValueType.ToString();
                    command.Parameters[3].Value = column.Units.ToString();

                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Builds the Data table from m_columns. For columns A and B the statement has the form
        /// CREATE TABLE Data(ID COUNTER CONSTRAINT PrimaryKey PRIMARY KEY,[A] type,[B] type).
        /// </summary>
        private void CreateDataTable()
        {
            StringBuilder sql = new StringBuilder(200);

            sql.AppendFormat("CREATE TABLE {0}", "Data");
            sql.Append("(");
            sql.Append("ID COUNTER CONSTRAINT PrimaryKey PRIMARY KEY");

            foreach (MelveNixDataFileColumn column in this.m_columns)
            {
                // Names are bracketed so that spaces or reserved words in a column name still
                // parse. The SQL type keyword is the upper-cased enum name that ToSqlDbType
                // returns.
                sql.AppendFormat(",[{0}] {1}", column.Name, MelveNixDbTypeTool.ToSqlDbType(column.DataType).ToString().ToUpper());
            }

            sql.Append(")");

            using (OleDbCommand command = this.m_connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the single info row that LoadFileInfo later reads back, with the format and
        /// version taken from the class constants.
        /// </summary>
        private void CreateFileInfoTable()
        {
            using (OleDbCommand command = this.m_connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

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

                sql.Length = 0;
                sql.AppendFormat("INSERT INTO {0}", "FileInfo");

                sql.AppendFormat("([{0}], [{1}], [{2}], [{3}])", "Format", "Version", "DateCreated", "Title");

                sql.Append("VALUES");

                sql.AppendFormat("(@{0}, @{1}, @{2}, @{3})", "Format", "Version", "DateCreated", "Title");

                command.CommandText = sql.ToString();
                command.Parameters.Add(String.Format("@{0}", "Format"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.Text));
                command.Parameters.Add(String.Format("@{0}", "Version"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.Real));
                command.Parameters.Add(String.Format("@{0}", "DateCreated"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.DateTime));
                command.Parameters.Add(String.Format("@{0}", "Title"), MelveNixDbTypeTool.ToOleDbType(MelveNixDbType.Text));

                // FileInfo[ 0 ]
                command.Parameters[0].Value = FileFormat;
                command.Parameters[1].Value = FileVersion;
                // The creation time is the local clock at the moment the file is built; it is not
                // passed in.
                command.Parameters[2].Value = DateTime.Now;
                command.Parameters[3].Value = this.m_fileInfo.Title;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// All three tables are built from the in-memory state alone, so m_columns and m_fileInfo
        /// must be filled before Create runs.
        /// </summary>
        private void CreateTables()
        {
            CreateFileInfoTable();

            CreateColumnsTable();

            CreateDataTable();
        }

        /// <summary>
        /// Rebuilds m_columns from the Columns table and then freezes it, because the Data table's
        /// shape is fixed once the file exists.
        /// </summary>
        private void LoadColumns()
        {
            Type dataTypeType = typeof(MelveNixDbType);
            Type dataValueTypeType = typeof(MelveNixDataFileVariableType);

            this.m_columns = new MelveNixDataFileColumns();

            using (OleDbCommand command = this.m_connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;

                StringBuilder sql = new StringBuilder(100);
                sql.AppendFormat("SELECT {0}, {1}, {2}, {3}", "Name", "DataType", "DataValueType", "Units");
                sql.AppendFormat(" FROM {0} ORDER BY {1}", "Columns", "ID");

                command.CommandText = sql.ToString();

                OleDbDataReader reader = command.ExecuteReader();

                try
                {
                    while (reader.Read())
                    {
                        // Enum.Parse throws on a type name it does not know. Unlike in
                        // LoadFileInfo, that exception is not wrapped and reaches the caller as
                        // is.
                        this.m_columns.Add(
                            reader.GetString(0),
                            (MelveNixDbType)Enum.Parse(dataTypeType, reader.GetString(1)),
                            (MelveNixDataFileVariableType)Enum.Parse(dataValueTypeType, reader.GetString(2)),
                            UnitsTool.ParseUnits(reader.GetString(3))
                        );
                    }
                }
                finally
                {
                    // The finally block closes the reader even if parsing fails partway, so the
                    // connection is not left with an open reader.
                    reader.Close();
                    reader.Dispose();
                }
            }

            // After a load, no columns can be added to or removed from this collection.
            this.m_columns.SetReadOnly(true);
        }

        private void LoadFileInfo()
        {
            try
            {
                using (OleDbCommand command = this.m_connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    StringBuilder sql = new StringBuilder(100);
                    // TOP 1 with ORDER BY ID reads the first info row. If the table has no rows,
                    // m_fileInfo keeps whatever values it already held.
                    sql.AppendFormat(" SELECT TOP 1 {0}, {1}, {2}, {3}", "Format", "Version", "DateCreated", "Title");
                    sql.AppendFormat(" FROM {0}", "FileInfo", "ID");
                    sql.AppendFormat(" ORDER BY {0}", "ID");

                    command.CommandText = sql.ToString();

                    OleDbDataReader reader = command.ExecuteReader();

                    try
                    {
                        if (reader.Read())
                        {
                            this.m_fileInfo.Format = reader.GetString(0);
                            // Version was created as REAL, a single-precision type, which matches
                            // GetFloat.
                            this.m_fileInfo.Version = reader.GetFloat(1);
                            this.m_fileInfo.DateCreated = reader.GetDateTime(2);
                            this.m_fileInfo.Title = reader.GetString(3);
                        }
                    }
                    finally
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                }
            }
            catch (Exception error)
            {
                // Any failure here, such as a missing table or a mismatched column type, becomes a
                // DocumentFormatException with the original error as its inner exception.
                ThrowInvalidFileFormatException(error);
            }
        }

        /// <summary>
        /// Makes an empty database file through the ACE provider. On failure it shows the error in
        /// a message box and reports it through error instead of throwing.
        /// </summary>
        private Boolean TryCreateAceDatabase(String filename, out Exception error)
        {
            if (filename == null) throw new ArgumentNullException();

            try
            {
                // Deleting first means Create always starts from a new file; any existing data at
                // this path is lost.
                File.Delete(filename);

                StringBuilder connectionString = new StringBuilder(100);
                connectionString.Append("Provider=Microsoft.ACE.OLEDB.12.0;");
                connectionString.AppendFormat("Data Source={0};", filename);
                connectionString.Append("Jet OLEDB:Engine Type=5;");
                connectionString.AppendFormat("Jet OLEDB:Database Password={0};", this.GetPassword());

                // ADOX builds the empty database file, and its tables are added later through
                // OleDb.
                ADOX.CatalogClass catalog = new ADOX.CatalogClass();
                catalog.Create(connectionString.ToString());
                ADODB.Connection connection = catalog.ActiveConnection as ADODB.Connection;

                // The catalog's connection is closed here so the file is free for OpenDatabase to
                // connect to.
                if (connection != null)
                {
                    connection.Close();
                }

                error = null;
                return true;
            }
            catch (Exception x)
            {
                String msg = String.Format("{0}\n{1}", x.Message, x.StackTrace);
                MessageBox.Show(msg, "Exception");
                error = x;
                return false;
            }
        }

        /// <summary>
        /// Same as TryCreateAceDatabase, but through the Jet 4.0 provider that OpenDatabase uses
        /// when the operating system is not 64-bit.
        /// </summary>
        private Boolean TryCreateJetDatabase(String filename, out Exception error)
        {
            if (filename == null) throw new ArgumentNullException();

            try
            {
                File.Delete(filename);

                StringBuilder connectionString = new StringBuilder(100);
                connectionString.Append("Provider=Microsoft.Jet.OLEDB.4.0;");
                connectionString.AppendFormat("Data Source={0};", filename);
                connectionString.Append("Jet OLEDB:Engine Type=5;");
                connectionString.AppendFormat("Jet OLEDB:Database Password={0};", this.GetPassword());

                ADOX.CatalogClass catalog = new ADOX.CatalogClass();
                catalog.Create(connectionString.ToString());
                ADODB.Connection connection = catalog.ActiveConnection as ADODB.Connection;

                if (connection != null)
                {
                    connection.Close();
                }

                error = null;
                return true;
            }
            catch (Exception x)
            {
                String msg = String.Format("{0}\n{1}", x.Message, x.StackTrace);
                MessageBox.Show(msg, "Exception");
                error = x;
                return false;
            }
        }

        /// <summary>
        /// Any connection already held is dropped first. On failure the message is shown, the store
        /// is left closed, and false is returned.
        /// </summary>
        private Boolean TryOpenAceDatabase(String filename, out Exception error)
        {
            if (filename == null) throw new ArgumentNullException();

            // If the store was open, this also replaces m_columns and m_fileInfo with empty ones.
            // During Create that would discard the columns that are about to be written.
            Close();

            try
            {
                StringBuilder connectionString = new StringBuilder(100);
                connectionString.Append("Provider=Microsoft.ACE.OLEDB.12.0;");
                connectionString.AppendFormat("Data Source={0};", filename);
                connectionString.Append("Persist Security Info=True;");
                connectionString.AppendFormat("Jet OLEDB:Database Password={0};", this.GetPassword());

                // The connection is assigned before Open() so that, if Open() fails, the Close()
                // in the catch block can dispose it and set it back to null.
                this.m_connection = new OleDbConnection(connectionString.ToString());
                this.m_connection.Open();

                error = null;
                return true;
            }
            catch (Exception x)
            {
                String msg = String.Format("{0}\n{1}", x.Message, x.StackTrace);
                MessageBox.Show(msg, "Exception");
                Close();
                error = x;
                return false;
            }
        }

        /// <summary>
        /// Jet 4.0 twin of TryOpenAceDatabase.
        /// </summary>
        private Boolean TryOpenJetDatabase(String filename, out Exception error)
        {
            if (filename == null) throw new ArgumentNullException();

            Close();

            try
            {
                StringBuilder connectionString = new StringBuilder(100);
                connectionString.Append("Provider=Microsoft.Jet.OLEDB.4.0;");
                connectionString.AppendFormat("Data Source={0};", filename);
                connectionString.Append("Persist Security Info=True;");
                connectionString.AppendFormat("Jet OLEDB:Database Password={0};", this.GetPassword());

                this.m_connection = new OleDbConnection(connectionString.ToString());
                this.m_connection.Open();

                error = null;
                return true;
            }
            catch (Exception x)
            {
                String msg = String.Format("{0}\n{1}", x.Message, x.StackTrace);
                MessageBox.Show(msg, "Exception");
                Close();
                error = x;
                return false;
            }
        }

        /// <summary>
        /// Precondition: the store is closed and its Columns collection already holds the schema to
        /// write. Afterwards the store is open and its columns are read-only.
        /// </summary>
        public override void Create(String filename)
        {
            if (filename == null) throw new ArgumentNullException();

            Exception error;

            if (PlatformInfo.GetOperatingSystemBits() == 64)
            {

                if (!TryCreateAceDatabase(filename, out error))
                {
                    throw new Exception(String.Format("Unable to create database: {0}", error.Message));
                }
            }
            else
            {
                if (!TryCreateJetDatabase(filename, out error))
                {
                    throw new Exception(String.Format("Unable to create database: {0}", error.Message));
                }
            }
            // The reads after CreateTables load back what was just written, so the in-memory state
            // matches the file, including the stored creation time.
            OpenDatabase(filename);
            CreateTables();
            LoadColumns();
            LoadFileInfo();
        }

        public override MelveNixDataFileReader CreateReader()
        {
            this.RequireOpen();

            // Reads every row, ID column included. Only columns that have a field are copied out
            // by DataReader.
            String sql = String.Format("SELECT * FROM {0}", "Data");

            return new DataReader(this.m_connection, sql, this.m_columns);
        }

        /// <summary>
        /// Pages are zero-based ranges of the ID counter, not counts of rows. With page 2 and 50
        /// records per page, minRecord is 100 and the query reads rows with IDs 101 through 150. A
        /// page holds fewer rows wherever IDs are missing.
        /// </summary>
        public override MelveNixDataFileReader CreateReader( UInt16 page, uint recordsPerPage )
        {
            this.RequireOpen();

            // page is a UInt16, so the multiplication is done in uint arithmetic.
            UInt32 minRecord = (UInt32)(page * recordsPerPage);
            UInt32 maxRecord = minRecord + recordsPerPage;
            String sql = String.Format( "SELECT * FROM {0} WHERE (({1} > {2}) AND ({1} <= {3}))", "Data", "ID", minRecord, maxRecord );
            return new DataReader( this.m_connection, sql, this.m_columns );
        }

        /// <summary>
        /// Each writer gets its own INSERT command on the shared connection.
        /// </summary>
        public override MelveNixDataFileWriter CreateWriter()
        {
            this.RequireOpen();

            return new DataWriter(this.m_connection, this.m_columns);
        }

        /// <summary>
        /// Unlike Create, this reads the schema and info from an existing file and writes nothing.
        /// </summary>
        public override void Open(String filename)
        {
            this.OpenDatabase(filename);
            this.LoadColumns();
            this.LoadFileInfo();
        }

        /// <summary>
        /// Safe to call at any time: it returns early when the store is closed, ignores errors
        /// while disposing, and always ends in the closed state.
        /// </summary>
        public override void Close()
        {
            if (!this.IsOpen) return;

            try
            {
                this.m_connection.Close();
                this.m_connection.Dispose();
            }
            catch
            {
            }
            finally
            {
                this.m_connection = null;
                // Fresh, empty objects replace the loaded ones, so a later Create starts from an
                // empty schema.
                this.m_columns = new MelveNixDataFileColumns();
                this.m_fileInfo = new MelveNixDataFileInfo();
            }
        }

        public override MelveNixDataFileColumns Columns
        {
            get { return this.m_columns; }
        }

        public override MelveNixDataFileInfo FileInfo
        {
            get { return this.m_fileInfo; }
        }

        public override bool IsOpen
        {
            get { return ( this.m_connection != null ); }
        }

        public override string GetFileFormat()
        {
            return FileFormat;
        }

        public override float GetFileVersion()
        {
            return FileVersion;
        }

        public override uint GetMaxFileSize()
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
        /// Forward-only reader over the rows of one query, copying each row into a field set built
        /// from the store's columns.
        /// </summary>
        private class DataReader : MelveNixDataFileReader
        {
            private OleDbDataReader m_reader;
            private MelveNixDataFileFields m_fields;

            private bool m_disposed = false;

            protected internal DataReader( OleDbConnection connection, String sql, MelveNixDataFileColumns columns )
            {
                // The command is disposed as soon as the reader exists; the reader keeps running
                // on the borrowed connection.
                using ( OleDbCommand command = connection.CreateCommand() )
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;

                    this.m_reader = command.ExecuteReader();
                }

                this.m_fields = new MelveNixDataFileFields( columns );
            }

            /// <summary>
            /// Close runs only on an explicit dispose; the flag makes later calls do nothing.
            /// </summary>
            protected override void Dispose( bool disposing )
            {
                if( !this.m_disposed )
                {
                    if( disposing )
                    {
                        this.Close();
                    }

                    this.m_disposed = true;
                }

                base.Dispose( disposing );
            }

            /// <summary>
            /// On success every field holds that row's value. Database nulls arrive as
            /// DBNull.Value, not null. On end of data, or after Close, every field is set to null
            /// and false is returned.
            /// </summary>
            public override bool Read()
            {
                Boolean readSuccess = ( this.m_reader != null ) && this.m_reader.Read();

                foreach( MelveNixDataFileField field in this.m_fields )
                {
                    // Fields are looked up by column name on every row, so the order of columns in
                    // the query does not matter.
                    Int32 fieldOrdinal = ( readSuccess ) ? this.m_reader.GetOrdinal( field.Name ) : -1;
                    field.Value = ( readSuccess ) ? this.m_reader.GetValue( fieldOrdinal ) : null;
                }

                return readSuccess;
            }

            /// <summary>
            /// Can be called more than once; Read treats the null reader as end of data.
            /// </summary>
            public override void Close()
            {
                if( this.m_reader == null ) return;

                this.m_reader.Dispose();
                this.m_reader = null;
            }

            public override MelveNixDataFileFields Fields
            {
                get { return this.m_fields; }
            }
        }

        /// <summary>
        /// Appends rows to the Data table through one prepared INSERT whose parameters are indexed
        /// to match the field set.
        /// </summary>
        private class DataWriter : MelveNixDataFileWriter
        {
            //------------------------------
            private MelveNixDataFileFields m_fields;
            /// <summary>
            /// Null after Close, which makes Write return false.
            /// </summary>
            private OleDbCommand m_command;

            private Boolean m_disposed = false;

            //------------------------------
            /// <summary>
            /// Initializes a new instance of the <see cref="DataWriter"/> class.
            /// </summary>
            protected internal DataWriter( OleDbConnection connection, MelveNixDataFileColumns columns )
            {
                m_command = connection.CreateCommand();
                m_fields = new MelveNixDataFileFields( columns );
                //---------------------
                this.ClearFields(); //<=to set the values to null.
                //---------------------
                StringBuilder columnNames = new StringBuilder( 200 );
                StringBuilder paramNames = new StringBuilder( 200 );
                // Starts as null, so the first name gets no comma: formatting a null argument with
                // {0} yields an empty string.
                String delimiter = null;
                //----------
                for( Int32 i = 0; i < m_fields.Count; i++ )
                {
                    MelveNixDataFileField field = m_fields[ i ];
                    //---------------------
                    String parameterName = String.Format( "@field{0}", i );
                    // For fields A and B the finished command text is INSERT INTO Data ([A],[B])
                    // VALUES (@field0,@field1).
                    columnNames.AppendFormat( "{0}[{1}]", delimiter, field.Name );
                    paramNames.AppendFormat( "{0}{1}", delimiter, parameterName );
                    // Parameters are added in field order, which is what Write relies on when it
                    // copies fields[i] into Parameters[i].
                    OleDbParameter parameter = m_command.Parameters.Add( parameterName, MelveNixDbTypeTool.ToOleDbType( field.DataType ) );
                    parameter.Direction = ParameterDirection.Input;
                    parameter.IsNullable = true;
                    //---------------------
                    if( delimiter == null )
                    {
                        delimiter = ",";
                    }
                }
                //---------------------
                m_command.CommandText = String.Format( "INSERT INTO {0} ({1}) VALUES ({2})", "Data", columnNames.ToString(), paramNames.ToString() );
            }

            /// <summary>
            /// Sets every field to null; Write turns null into a database NULL.
            /// </summary>
            private void ClearFields()
            {
                foreach( MelveNixDataFileField field in this.m_fields ) field.Value = null;
            }

            //------------------------------
            protected override void Dispose( Boolean disposing )
            {
                if( !m_disposed )
                {
                    if( disposing )
                    {
                        this.Close();
                    }

                    m_disposed = true;
                }

                base.Dispose( disposing );
            }

            /// <summary>
            /// Disposes only the command; the connection belongs to the store.
            /// </summary>
            public override void Close()
            {
                if( m_command != null ) m_command.Dispose();
                m_command = null;
            }

            //------------------------------
            public override Boolean Write()
            {
                // Inserts one row from the current field values and returns true if the database
                // reports at least one row stored. Fields are not cleared afterwards, so values
                // carry over into the next Write unless reset.
                if( m_command == null ) return false;

                Int32 i = 0;
                for( ; i < m_command.Parameters.Count; i++ )
                {
                    Object value = m_fields[ i ].Value;
                    // OLE DB needs DBNull.Value, not a null reference, to store a database NULL.
                    if( value == null ) value = DBNull.Value;
                    m_command.Parameters[ i ].Value = value;
                }

                Int32 storedRecords = m_command.ExecuteNonQuery();
                return ( storedRecords > 0 );
            }
            //------------------------------
            public override MelveNixDataFileFields Fields
            {
                get { return m_fields; }
            }
        }
    }
}
