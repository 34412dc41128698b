// Stand-in for System.Data.OleDb.OleDbCommand (Mono's throws NotImplementedException); runs the text
// on the SQL Server stand-in through the command's OleDbConnection.
using System;
using Mono.Data.Sqlite;
using SqlServerStandIn;

namespace System.Data.OleDb
{
    /// <summary>
    /// This stub has no Parameters collection, unlike the real OleDbCommand, so a command built
    /// here never carries bound values.
    /// </summary>
    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
            CommandText = string.Empty;
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }

        public string CommandText { get; set; }

        /// <summary>Accepted; SQLite has no command timeout.</summary>
        public int CommandTimeout { get; set; }

        internal SqliteCommand Create()
        {
            if (Connection == null || Connection.Inner == null) throw new InvalidOperationException("The connection is closed.");
            return StandInServer.Command(Connection.Inner, CommandText, null);
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Create())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(Create().ExecuteReader(behavior));
        }

        public void Dispose()
        {
        }
    }
}
