// Stand-in for System.Data.OleDb.OleDbDataAdapter (Mono's throws NotImplementedException). Fill opens
// a closed connection itself and closes it again afterwards, as the real adapter does.
using System;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            OleDbConnection conn = SelectCommand.Connection;
            bool opened = conn.State == ConnectionState.Closed;
            if (opened) conn.Open();
            try
            {
                using (SqliteCommand cmd = SelectCommand.Create())
                using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
                {
                    return da.Fill(dataTable);
                }
            }
            finally
            {
                if (opened) conn.Close();
            }
        }

        public void Dispose()
        {
        }
    }
}
