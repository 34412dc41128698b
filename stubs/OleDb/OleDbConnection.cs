// Stand-in for System.Data.OleDb.OleDbConnection, which throws NotImplementedException on Mono.
// Compiled into each project that uses OleDb; it hands on to the SQL Server stand-in (StandInServer).
using System;
using System.Data;
using Mono.Data.Sqlite;
using SqlServerStandIn;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public OleDbConnection()
        {
            ConnectionString = string.Empty;
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public void Open()
        {
            if (Inner != null) throw new InvalidOperationException("The connection is already open.");
            Inner = StandInServer.Open(ConnectionString);
        }

        public void Close()
        {
            if (Inner != null) Inner.Dispose();
            Inner = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Only the table list (OleDbSchemaGuid.Tables, with a Table_Name column) is served.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (Inner == null) throw new InvalidOperationException("The connection is closed.");
            if (schema != OleDbSchemaGuid.Tables) throw new NotSupportedException("Only the table list is served by the stand-in.");
            return StandInServer.GetTables(Inner);
        }
    }
}
