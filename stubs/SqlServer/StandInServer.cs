// Stand-in for SQL Server, which can't be had here: SQLite through Mono.Data.Sqlite.
// A server is a folder on this machine ("data source=X", relative to the current folder; "." is the
// current folder) and a database is the file X/<initial catalog>.db ("master" when none is named).
// Provider, user id, password and Integrated Security are accepted and ignored. Every connection gets
// one temporary view, sysobjects(name, type), listing each table with type 'U'. The three procedures
// that ask about the server machine's disks, master.dbo.xp_fixeddrives, master.dbo.xp_dirtree '<path>',1
// and master.dbo.xp_fileexist ?, are answered from this machine's file system, whose root is drive C.
// Any other T-SQL fails with SQLite's own message.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class StandInServer
    {
        /// <summary>
        /// Opens the database that a SQL Server connection string names. The server folder must
        /// exist; a database other than master must exist as a file in it.
        /// </summary>
        public static SqliteConnection Open(string connectionString)
        {
            string server = null, catalog = null;
            foreach (string part in (connectionString ?? string.Empty).Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Trim().ToLowerInvariant();
                string value = part.Substring(eq + 1).Trim();
                if (key == "data source" || key == "server") server = value;
                else if (key == "initial catalog" || key == "database") catalog = value;
            }
            if (string.IsNullOrEmpty(server) || !Directory.Exists(server))
                throw new InvalidOperationException("SQL Server does not exist or access denied: " + server);
            if (string.IsNullOrEmpty(catalog)) catalog = "master";
            string file = Path.Combine(server, catalog + ".db");
            bool isMaster = string.Equals(catalog, "master", StringComparison.OrdinalIgnoreCase);
            if (!isMaster && !File.Exists(file))
                throw new InvalidOperationException("Cannot open database \"" + catalog + "\" requested by the login.");
            SqliteConnection conn = new SqliteConnection("Data Source=" + file);
            conn.Open();
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "CREATE TEMP VIEW sysobjects AS SELECT name, 'U' AS type FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'";
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        /// <summary>
        /// The tables of the open database, one row each, in a column Table_Name.
        /// </summary>
        public static DataTable GetTables(SqliteConnection conn)
        {
            DataTable dt = new DataTable("Tables");
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "SELECT name AS Table_Name, 'TABLE' AS Table_Type FROM sysobjects ORDER BY name";
                using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Fills a table with the rows of a query on the database that the connection string names.
        /// </summary>
        public static int Fill(string connectionString, string sql, object[] values, DataTable dt)
        {
            using (SqliteConnection conn = Open(connectionString))
            using (SqliteCommand cmd = Command(conn, sql, values))
            using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
            {
                return da.Fill(dt);
            }
        }

        /// <summary>
        /// Runs a statement on the database that the connection string names.
        /// </summary>
        public static int Execute(string connectionString, string sql, object[] values)
        {
            using (SqliteConnection conn = Open(connectionString))
            using (SqliteCommand cmd = Command(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static SqliteCommand Command(SqliteConnection conn, string sql, object[] values)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = DiskQuery(sql, ref values, cmd) ?? sql;
            if (values != null)
            {
                // Positional ? parameters take the values in order.
                foreach (object value in values)
                {
                    cmd.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
                }
            }
            return cmd;
        }

        /// <summary>
        /// For xp_fixeddrives, a query of one row (drive, MB free) for drive C; for xp_dirtree, one
        /// row (subdirectory, depth 1) per immediate subfolder of the path, in name order; for
        /// xp_fileexist, one row (File Exists, File is a Directory) for the path that is its value.
        /// "C:\tmp\" is /tmp/ here, and a path without a drive is taken from the current folder, as
        /// the server folders are. The values go into the command as parameters. Null for any other SQL.
        /// </summary>
        private static string DiskQuery(string sql, ref object[] values, SqliteCommand cmd)
        {
            string text = (sql ?? string.Empty).Trim();
            string root = Path.GetPathRoot(Path.GetFullPath("."));
            if (text.StartsWith("master.dbo.xp_fixeddrives", StringComparison.OrdinalIgnoreCase))
            {
                cmd.Parameters.Add(new SqliteParameter { Value = new DriveInfo(root).AvailableFreeSpace / (1024 * 1024) });
                return "SELECT 'C' AS drive, ? AS [MB free]";
            }
            if (text.StartsWith("master.dbo.xp_fileexist", StringComparison.OrdinalIgnoreCase))
            {
                string file = LocalPath((string)values[0], root);
                values = null;
                cmd.Parameters.Add(new SqliteParameter { Value = File.Exists(file) ? 1 : 0 });
                cmd.Parameters.Add(new SqliteParameter { Value = Directory.Exists(file) ? 1 : 0 });
                return "SELECT ? AS [File Exists], ? AS [File is a Directory]";
            }
            if (!text.StartsWith("master.dbo.xp_dirtree", StringComparison.OrdinalIgnoreCase))
                return null;
            int first = text.IndexOf('\''), last = text.LastIndexOf('\'');
            string path = text.Substring(first + 1, last - first - 1).Replace("''", "'");
            string[] dirs = Directory.GetDirectories(LocalPath(path, root));
            Array.Sort(dirs, StringComparer.Ordinal);
            if (dirs.Length == 0)
                return "SELECT NULL AS subdirectory, 1 AS depth WHERE 0";
            foreach (string dir in dirs)
                cmd.Parameters.Add(new SqliteParameter { Value = Path.GetFileName(dir) });
            return "WITH t(subdirectory, depth) AS (VALUES " + string.Join(",", Array.ConvertAll(dirs, d => "(?, 1)")) + ") SELECT * FROM t";
        }

        private static string LocalPath(string path, string root)
        {
            int colon = path.IndexOf(':');
            path = path.Substring(colon + 1).Replace('\\', Path.DirectorySeparatorChar);
            return colon < 0 ? path : Path.Combine(root, path.TrimStart(Path.DirectorySeparatorChar));
        }
    }
}
