/*
 * Makes SQLite database files inside throwaway server folders and returns the connection string
 * the program is given for each one. Tests run one at a time, because ProgramTests writes
 * UserProfile.ini beside the host and answers every modal form in the process.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A stand-in server (a fresh folder) with databases made from SQL text, and the connection
    /// strings that the program builds for them.
    /// </summary>
    public static class TestDb
    {
        public static string NewServer()
        {
            // A new GUID in N form, 32 hex digits, keeps the server folder of each test apart.
            string dir = Path.Combine(Path.GetTempPath(), "smtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Create(string server, string database, string sql)
        {
            // The database is the file server/database.db, and the whole script runs as one
            // command.
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(server, database + ".db")))
            {
                conn.Open();
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
            }
            return ConnString(server, database);
        }

        public static string ConnString(string server, string database)
        {
            // For server /tmp/smtest_x and database src this gives Provider=SQLOLEDB;data
            // source=/tmp/smtest_x;user id=sa;password=;initial catalog=src;
            return "Provider=SQLOLEDB;data source=" + server + ";user id=sa;password=;initial catalog=" + database + ";";
        }

        /// <summary>The example source data set that README.md describes.</summary>
        public static string Example(string server, string database)
        {
            // Walks up from the output folder to the first folder that holds example/source.sql;
            // if no folder has it, GetDirectoryName returns null at the root and Path.Combine
            // throws.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "example", "source.sql"))) dir = Path.GetDirectoryName(dir);
            return Create(server, database, File.ReadAllText(Path.Combine(dir, "example", "source.sql")));
        }
    }
}
