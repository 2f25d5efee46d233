// Stand-in for System.Data.OleDb, compiled into PMSLinkLibrary only when not building on Windows:
// OLE DB is not implemented in Mono, and an OleDbConnection even crashes Mono when it is
// finalized. These classes hand on to System.Data.Odbc (unixODBC). A Jet connection string opens
// its Data Source file with the SQLite3 ODBC driver (Debian package libsqliteodbc); any other,
// such as SQLOLEDB, opens the ODBC data source named by its Initial Catalog, with its User ID and
// Password. Only the members that TlcDBAccess and BluesDatabaseWatcher call are here.
using System.Data.Common;
using System.Data.Odbc;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private OdbcConnection _connection;

        public OleDbConnection(string connectionString)
        {
            _connection = new OdbcConnection(ToOdbc(connectionString));
        }

        private static string ToOdbc(string sOleDb)
        {
            DbConnectionStringBuilder oOleDb = new DbConnectionStringBuilder();
            oOleDb.ConnectionString = sOleDb;
            DbConnectionStringBuilder oOdbc = new DbConnectionStringBuilder();
            if (Value(oOleDb, "Provider").StartsWith("Microsoft.Jet.OLEDB", StringComparison.OrdinalIgnoreCase))
            {
                oOdbc["Driver"] = "SQLite3";
                oOdbc["Database"] = Value(oOleDb, "Data Source").Replace('\\', '/');
            }
            else
            {
                oOdbc["DSN"] = Value(oOleDb, "Initial Catalog");
                oOdbc["UID"] = Value(oOleDb, "User ID");
                oOdbc["PWD"] = Value(oOleDb, "Password");
            }
            return oOdbc.ConnectionString;
        }

        private static string Value(DbConnectionStringBuilder oBuilder, string sKey)
        {
            object oValue;
            return oBuilder.TryGetValue(sKey, out oValue) ? oValue.ToString().Trim() : string.Empty;
        }

        public void Open()
        {
            _connection.Open();
        }

        public void Close()
        {
            _connection.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(_connection.CreateCommand());
        }
    }

    public class OleDbCommand
    {
        private OdbcCommand _command;

        internal OleDbCommand(OdbcCommand command)
        {
            _command = command;
        }

        public string CommandText
        {
            get { return _command.CommandText; }
            set { _command.CommandText = value; }
        }

        public CommandType CommandType
        {
            get { return _command.CommandType; }
            set { _command.CommandType = value; }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(_command.ExecuteReader());
        }
    }

    public class OleDbDataReader
    {
        private OdbcDataReader _reader;

        internal OleDbDataReader(OdbcDataReader reader)
        {
            _reader = reader;
        }

        public bool HasRows
        {
            get { return _reader.HasRows; }
        }

        public object this[string name]
        {
            get { return _reader[name]; }
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public void Close()
        {
            _reader.Close();
        }
    }
}
