/*
 * Helpers that read schema and data through KD or OleDb connections, turn column default values
 * into a comparable SQL literal, record on a BizObject how a source table differs from a standard
 * table, and create or restore SQL Server databases. CompareSQLDBTable calls the KDConnectionInfo
 * overload of GetColDefaultValue, which maps the connection's DB value to a DatabaseType and hands
 * off to the second overload. GetTableList(KDConnectionInfo) runs its catalog query through
 * GetDataTable. CreateK3DB and CreateDB work through the OleDb GetDataTable and ExecuteSqlScript,
 * escaping literals with EscapeSqlText and bracketed names with EscapeSqlName. Most methods open
 * their own connection, but GetTableList(OleDbConnection) uses the caller's.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.BOS.SystemFramework;
using OCMDBManager;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// Every member is static and no mutable state is shared, so calls need no set-up and no fixed
    /// order.
    /// </summary>
    public class OperateData
    {
        /// <summary>
        /// Compared as a version number with the server's ProductVersion in CreateK3DB. Only servers
        /// of a later version run the sp_configure step.
        /// </summary>
        private const string SQL2000 = "8.00";


        /// <summary>
        /// 获取字段默认值
        /// </summary>
        /// <param name="conninfo">数据库连接信息</param>
        /// <param name="col">数据库列信息</param>
        /// <returns>返回结果</returns>
        public static string GetColDefaultValue(KDConnectionInfo conninfo, DBColumn col)
        {
            KDDataType dataType = DBManagerHelper.GetKDDataType(col.DataType);
            // DB.ORACLE maps to ORACLE and DB.DB2 to DB2; any other value, such as DB.SQL or
            // DB.MSSQL, is treated as SQLSERVER.
            DatabaseType dbtype = conninfo.DataBaseType == DB.ORACLE ? DatabaseType.ORACLE : conninfo.DataBaseType == DB.DB2 ? DatabaseType.DB2 : DatabaseType.SQLSERVER;

            return GetColDefaultValue(dbtype, col);
        }

        /// <summary>
        /// 获取字段默认值
        /// </summary>
        /// <param name="dbtype">数据库类型</param>
        /// <param name="col">数据库列信息</param>
        /// <returns>返回结果</returns>
        public static string GetColDefaultValue(DatabaseType dbtype, DBColumn col)
        {
            string defaultValue = string.Empty;
            // A null default and an empty one both give an empty string, so CompareSQLDBTable
            // treats a column with no default and one with an empty default as equal.
            if ((col.DefaultValue ?? string.Empty).Equals(string.Empty))
            {
                return string.Empty;
            }

            defaultValue = string.Empty;
            // Each branch strips the wrapping that stored defaults carry (parentheses, quotes, an
            // N prefix) and returns one uniform literal, so equal defaults written in different
            // forms compare equal.
            switch (DBManagerHelper.GetKDDataType(col.DataType))
            {
                case KDDataType.NChar:
                case KDDataType.NText:
                case KDDataType.NVarchar:
                    // Example: "('abc')" has length 7, so Substring(2, 3) gives "abc", which
                    // becomes N'abc' on Oracle and 'abc' elsewhere.
                    if (col.DefaultValue.ToString().StartsWith("('") && col.DefaultValue.ToString().EndsWith("')"))
                    {
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(2, defaultValue.Length - 4).Replace("'", "''");
                        // For these Unicode types, Oracle output always carries the N prefix and
                        // other databases never do, whether or not the input had one.
                        if (dbtype == DatabaseType.ORACLE)
                        {
                            defaultValue = "N'" + defaultValue + "'";
                        }
                        else
                        {
                            defaultValue = "'" + defaultValue + "'";
                        }
                    }
                    else if ((col.DefaultValue.ToString().StartsWith("(N'") || col.DefaultValue.ToString().StartsWith("(n'"))
                        && col.DefaultValue.ToString().EndsWith("')"))
                    {
                        // Example: "(N'ab')" has length 7, so Substring(3, 2) gives "ab"; quotes
                        // inside the text are doubled before the value is rewrapped.
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(3, defaultValue.Length - 5).Replace("'", "''");
                        if (dbtype == DatabaseType.ORACLE)
                        {
                            defaultValue = "N'" + defaultValue + "'";
                        }
                        else
                        {
                            defaultValue = "'" + defaultValue + "'";
                        }
                    }
                    else if (col.DefaultValue.ToString().StartsWith("'") && col.DefaultValue.ToString().EndsWith("'"))
                    {
                        // A bare quoted value such as 'abc' loses one character at each end.
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(1, defaultValue.Length - 2).Replace("'", "''");
                        if (dbtype == DatabaseType.ORACLE)
                        {
                            defaultValue = "N'" + defaultValue + "'";
                        }
                        else
                        {
                            defaultValue = "'" + defaultValue + "'";
                        }
                    }
                    else if ((col.DefaultValue.ToString().StartsWith("N'") || col.DefaultValue.ToString().StartsWith("n'"))
                        && col.DefaultValue.ToString().EndsWith("'"))
                    {
                        // Example: "N'ab'" has length 5, so Substring(2, 3) gives "ab'"; the
                        // trailing quote is then doubled by the Replace before wrapping.
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(2, defaultValue.Length - 3).Replace("'", "''");
                        if (dbtype == DatabaseType.ORACLE)
                        {
                            defaultValue = "N'" + defaultValue + "'";
                        }
                        else
                        {
                            defaultValue = "'" + defaultValue + "'";
                        }
                    }
                    else
                    {
                        // Text with no recognised wrapping is quoted as a whole, so O'Brien
                        // becomes 'O''Brien'.
                        if (dbtype == DatabaseType.ORACLE)
                        {
                            defaultValue = "N'" + col.DefaultValue.ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            defaultValue = "'" + col.DefaultValue.ToString().Replace("'", "''") + "'";
                        }
                    }
                    break;
                case KDDataType.Char:
                case KDDataType.Text:
                case KDDataType.Varchar:
                case KDDataType.Guid:
                    // Non-Unicode text and Guid defaults are unwrapped by the same four patterns,
                    // but the result always gets plain quotes, even on Oracle.
                    if (col.DefaultValue.ToString().StartsWith("('") && col.DefaultValue.ToString().EndsWith("')"))
                    {
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(2, defaultValue.Length - 4).Replace("'", "''");
                        defaultValue = "'" + defaultValue + "'";
                    }
                    else if ((col.DefaultValue.ToString().StartsWith("(N'") || col.DefaultValue.ToString().StartsWith("(n'"))
                        && col.DefaultValue.ToString().EndsWith("')"))
                    {
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(3, defaultValue.Length - 5).Replace("'", "''");
                        defaultValue = "'" + defaultValue + "'";
                    }
                    else if (col.DefaultValue.ToString().StartsWith("'") && col.DefaultValue.ToString().EndsWith("'"))
                    {
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(1, defaultValue.Length - 2).Replace("'", "''");
                        defaultValue = "'" + defaultValue + "'";
                    }
                    else if ((col.DefaultValue.ToString().StartsWith("N'") || col.DefaultValue.ToString().StartsWith("n'"))
                        && col.DefaultValue.ToString().EndsWith("'"))
                    {
                        defaultValue = col.DefaultValue.ToString();
                        defaultValue = defaultValue.Substring(2, defaultValue.Length - 3).Replace("'", "''");
                        defaultValue = "'" + defaultValue + "'";
                    }
                    else
                    {
                        defaultValue = "'" + col.DefaultValue.ToString().Replace("'", "''") + "'";
                    }
                    break;
                case KDDataType.Bigint:
                case KDDataType.Bit:
                case KDDataType.Datetime:
                case KDDataType.Int:
                case KDDataType.Tingint:
                    // Every leading '(' and trailing ')' is removed, so "((0))" becomes "0" and
                    // compares equal to a plain 0 from the other database.
                    if (col.DefaultValue.ToString().StartsWith("(") && col.DefaultValue.ToString().EndsWith(")"))
                    {
                        defaultValue = col.DefaultValue.ToString().Trim();
                        defaultValue = defaultValue.TrimStart(new char[] { '(' });
                        defaultValue = defaultValue.TrimEnd(new char[] { ')' });
                    }
                    else
                    {
                        // Defaults without parentheses are only trimmed of surrounding white
                        // space.
                        defaultValue = col.DefaultValue.Trim();
                    }
                    break;
                default:
                    // Any data type not listed above makes the method throw, which also ends
                    // CompareSQLDBTable for that table.
                    throw BOSErrorInfo.Argument("col.DataType", (OleDbType)col.DataType);
            }

            return defaultValue;
        }

        /// <summary>
        /// Table结构比对
        /// </summary>
        /// <param name="KDConn">源库连接信息</param>
        /// <param name="standKDConn">标准库连接信息</param>
        /// <param name="SrcDBTbl">源库表</param>
        /// <param name="StandDBTbl">标准库表</param>
        /// <param name="bo">业务对象</param>
        public static void CompareSQLDBTable(KDConnectionInfo KDConn, KDConnectionInfo standKDConn, DBTable SrcDBTbl, DBTable StandDBTbl, ref BizObject bo)
        {
            try
            {
                // The source table is the existing database and the standard table the target
                // version; fields of bo are matched against them by name.
                DBColumnCollection srcColumns = SrcDBTbl.Columns;
                DBColumnCollection standColumns = StandDBTbl.Columns;

                //得到要更新的字段
                foreach (DBColumn standCol in standColumns)//新版本
                {
                    foreach (DBColumn srcCol in srcColumns)//旧版本
                    {
                        // Column names match when equal after trimming and upper-casing, so " fid"
                        // and "FID" are the same column.
                        if (srcCol.Name.ToString().Trim().ToUpper().Equals(standCol.Name.ToString().Trim().ToUpper()))//判断字段名是否相同
                        {
                            // Every field of bo with the matching name is marked Edit and gets a
                            // FieldSource pointing at the standard column and table.
                            foreach (Field f in bo.Fields)
                            {
                                if (f.Name.ToString().Trim().ToUpper().Equals(srcCol.Name.ToString().Trim().ToUpper()))
                                {
                                    FieldSource fs = new FieldSource();
                                    fs.SourceField = standCol.Name.ToString();
                                    fs.SourceTable = StandDBTbl.Name.ToString();
                                    f.Type = "Edit";
                                    f.FieldSources.Add(fs);

                                    // Only the first difference found sets MappingRule, checked in
                                    // this order: nullability, data type, length, precision,
                                    // scale. Example: a column that is both nullable and of
                                    // another type in the standard table gets "IsAllowNull" only.
                                    if (!srcCol.IsAllowNull.Equals(standCol.IsAllowNull))//判断是否允许为空值
                                    {
                                        f.MappingRule = "IsAllowNull";
                                    }
                                    else if (!((OleDbType)srcCol.DataType).Equals((OleDbType)standCol.DataType))//判断字段类型是否一致
                                    {
                                        f.MappingRule = "DataType";
                                    }
                                    else if ((DBManagerHelper.GetKDDataType(standCol.DataType).Equals(KDDataType.Int) ||
                                        DBManagerHelper.GetKDDataType(standCol.DataType).Equals(KDDataType.Tingint) ||
                                        DBManagerHelper.GetKDDataType(standCol.DataType).Equals(KDDataType.Guid) ||
                                        DBManagerHelper.GetKDDataType(standCol.DataType).Equals(KDDataType.Datetime) ||
                                        DBManagerHelper.GetKDDataType(standCol.DataType).Equals(KDDataType.Varchar) ||
                                        DBManagerHelper.GetKDDataType(standCol.DataType).Equals(KDDataType.NVarchar)) &&
                                        !srcCol.DataLength.Equals(standCol.DataLength))//判断字段长度是否一致
                                    {
                                        // Length is compared only for the six listed types; for
                                        // other types a length difference alone sets no rule here.
                                        f.MappingRule = "DataLength";
                                    }
                                    else if (!DBManagerHelper.GetKDDataType(standCol.DataType).Equals(KDDataType.Tingint) && !srcCol.Precision.Equals(standCol.Precision))//判断字段精度是否一致
                                    {
                                        // Precision is compared for every type except Tingint, and
                                        // scale is then checked for all types.
                                        f.MappingRule = "Precision";
                                    }
                                    else if (!srcCol.Scale.Equals(standCol.Scale))
                                    {
                                        f.MappingRule = "Scale";
                                    }
                                }
                            }
                        }
                    }
                }
                //针对默认值的差异处理
                foreach (DBColumn standCol in standColumns)//新版本
                {
                    // Becomes true once the standard column has been matched to a source column
                    // and a field of bo, whether or not the defaults differ.
                    bool flag = false;
                    foreach (DBColumn srcCol in srcColumns)//旧版本
                    {
                        if (srcCol.Name.ToString().Trim().ToUpper().Equals(standCol.Name.ToString().Trim().ToUpper()))//判断字段名是否相同
                        {
                            foreach (Field f in bo.Fields)
                            {
                                if (f.Name.ToString().Trim().ToUpper().Equals(srcCol.Name.ToString().Trim().ToUpper()))
                                {
                                    // Each side is normalised with its own connection's database
                                    // type, so source and standard defaults are compared in the
                                    // same literal form.
                                    string srcDefault = GetColDefaultValue(KDConn, srcCol);
                                    if (!srcDefault.Equals(GetColDefaultValue(standKDConn, standCol)))
                                    {
                                        FieldSource fs = new FieldSource();
                                        fs.SourceField = standCol.Name.ToString();
                                        fs.SourceTable = StandDBTbl.Name.ToString();
                                        f.Name = srcCol.Name.ToString();
                                        f.Type = "Edit";
                                        f.FieldSources.Add(fs);
                                        // A default difference sets MappingRule to "Default",
                                        // replacing any rule set in the first pass, and adds a
                                        // second FieldSource to the field.
                                        f.MappingRule = "Default";
                                    }
                                    flag = true;
                                    // Only the first field of bo with this name is checked for a
                                    // default difference.
                                    break;
                                }
                            }
                        }
                    }
                    // An Add field is created when the standard column has no source column of
                    // that name, or when it has one but bo holds no field of that name.
                    if (!flag)
                    {
                        Field f = new Field();
                        f.Name = standCol.Name.ToString();
                        f.Type = "Add";
                        bo.Fields.Add(f);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Fills a DataTable from sql through KD objects built for the connection's database type;
        /// the connection, command and adapter are disposed before returning.
        /// </summary>
        public static DataTable GetDataTable(KDConnectionInfo connInfo, string sql)
        {
            KDDataAdapter da = null;
            KDConnection conn = null;
            KDCommand cmd = null;
            DataTable dt = null;

            try
            {
                dt = new DataTable();
                conn = new KDConnection(connInfo.ConnectionString, connInfo.DataBaseType);
                cmd = new KDCommand(connInfo.DataBaseType);
                cmd.Connection = conn;
                cmd.IsTranslateSql = false;
                cmd.CommandText = sql;
                da = new KDDataAdapter(connInfo.DataBaseType);
                da.SelectCommand = cmd;
                // The connection is never opened here, so Fill receives it as created.
                da.Fill(dt);

            }
            finally
            {
                if (conn != null) conn.Dispose();
                if (cmd != null) cmd.Dispose();
                if (da != null) da.Dispose();
                if (dt != null) dt.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Same as the overload above but through OleDb with a plain connection string; CreateK3DB
        /// and CreateDB use it for queries and for RESTORE FILELISTONLY.
        /// </summary>
        public static DataTable GetDataTable(string connString, string sql)
        {
            OleDbDataAdapter da = null;
            OleDbConnection conn = null;
            OleDbCommand cmd = null;
            DataTable dt = null;

            try
            {
                dt = new DataTable();
                conn = new OleDbConnection(connString);
                cmd = new OleDbCommand();
                cmd.Connection = conn;
                cmd.CommandText = sql;
                // CommandTimeout is in seconds, so a query may run for up to one hour.
                cmd.CommandTimeout = 3600;
                da = new OleDbDataAdapter();
                da.SelectCommand = cmd;
                // OleDbDataAdapter.Fill opens a closed connection itself and closes it again when
                // it is done.
                da.Fill(dt);

            }
            finally
            {
                if (conn != null) conn.Dispose();
                if (cmd != null) cmd.Dispose();
                if (da != null) da.Dispose();
                if (dt != null) dt.Dispose();
            }
            return dt;
        }
        /// <summary>
        /// Returns an open reader that the caller owns and must close.
        /// </summary>
        public static OleDbDataReader GetSqlReader(string connString, string strSql)
        {
            OleDbDataReader dr;
            OleDbCommand sqlcomm = new OleDbCommand();
            OleDbConnection sqlconnection = new OleDbConnection(connString);

            // The connection is opened here and stays open so the returned reader can read from
            // it; closing the reader closes it.
            sqlconnection.Open();
            sqlcomm.Connection = sqlconnection;
            sqlcomm.CommandText = strSql;
            dr = sqlcomm.ExecuteReader(CommandBehavior.CloseConnection);
            return dr;
        }
        public static void ExecuteSqlScript(string ConnectionString, string strSql)
        {
            OleDbConnection conn = new OleDbConnection(ConnectionString);
            // The connection is opened before the try, so a failure to open is thrown unchanged,
            // without the SQL appended.
            conn.Open();
            OleDbCommand cmd = new OleDbCommand("", conn);
            try
            {
                // Ten minutes, in seconds, for each script.
                cmd.CommandTimeout = 600;
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The new message is the error text followed directly by the SQL, with no
                // separator.
                throw new Exception(ex.Message + strSql);
            }
            finally
            {
                // Runs after success or failure, so the connection opened above is closed either
                // way.
                if (conn.State != ConnectionState.Closed) conn.Close();
                if (cmd != null) cmd.Dispose();
            }
        }
        /// <summary>
        /// 获取Table名称
        /// </summary>
        /// <returns>表名列表</returns>
        public static ArrayList GetTableList(KDConnectionInfo connInfo)
        {
            DataTable dt = null;
            ArrayList list = new ArrayList();
            string sql = string.Empty;
            // Each catalog query returns the table name as FName, along with FSource, FDescription
            // and FID; only FName is read below.
            switch (connInfo.DataBaseType)
            {
                case DB.SQL:
                case DB.MSSQL:
                    sql = "Select name as FName, name as FSource, '' as FDescription, '' as FID  From sysobjects Where type='U' order by name ";
                    break;
                case DB.ORACLE:
                    //由于默认情况下有些用户不具有dba权限，故改为user形式
                    sql = "Select TABLE_NAME as FName, TABLE_NAME as FSource, '' as FDescription,'' as FID From USER_TABLES ORDER BY TABLE_NAME ";
                    break;
                case DB.DB2:
                    sql = "Select NAME as FName, NAME as FSource, '' as FDescription,'' as FID From SYSIBM.SYSTABLES WHERE TYPE='T' AND CREATOR<>'SYSIBM' ORDER BY NAME ";
                    break;
            }

            dt = GetDataTable(connInfo, sql);

            foreach (DataRow dr in dt.Rows)
            {
                // Rows whose name is empty or the text NULL, in any case, are skipped.
                if (!(dr["FName"].ToString().Trim().Equals(string.Empty) ||
                    dr["FName"].ToString().Trim().ToUpper().Equals("NULL")))
                {
                    // This check is case-sensitive, so only the exact name dtproperties is left
                    // out.
                    if (dr["FName"].ToString() != "dtproperties")
                    {
                        list.Add(dr["FName"].ToString());
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 获取Table名称
        /// </summary>
        /// <returns>表名列表</returns>
        public static ArrayList GetTableList(OleDbConnection connInfo)
        {

            DataTable dt = null;
            ArrayList list = new ArrayList();
            try
            {
                // The caller's connection is opened only when it is closed.
                if (connInfo.State == ConnectionState.Closed)
                {
                    connInfo.Open();
                }
                // The four restrictions are catalog, schema, table name and table type; only the
                // type is set, so every user table is listed and views and system tables are not.
                dt = connInfo.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                foreach (DataRow dr in dt.Rows)
                {
                    if (!(dr["Table_Name"].ToString().Trim().Equals(string.Empty) ||
                        dr["Table_Name"].ToString().Trim().ToUpper().Equals("NULL")))
                    {
                        list.Add(dr["Table_Name"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed afterwards whenever it is open, even if the caller had
                // opened it before the call.
                if (connInfo.State == ConnectionState.Open)
                {
                    connInfo.Close();
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null for a DBNull value; any other value must already be a string, or the cast
        /// throws.
        /// </summary>
        public static string GetString(DataRow dr, string fieldName)
        {
            if (dr.IsNull(fieldName))
            {
                return null;
            }
            else
            {
                return (string)dr[fieldName];
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so O'Brien becomes O''Brien;
        /// null passes through.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets for use inside a [bracketed] SQL name, so a]b becomes a]]b;
        /// null passes through.
        /// </summary>
        private static string EscapeSqlName(string value)
        {
            return value == null ? value : value.Replace("]", "]]");
        }

        /// <summary>
        /// Restores a database named DataName from the backup filePath + sFile + ".bak", moving its
        /// files into the given data and log folders; connString must reach the server, and each
        /// step runs on its own connection.
        /// </summary>
        public static void CreateK3DB(string filePath, string sFile, string DataName, string strDataFilePath, string strDataLogFilePath, string connString)
        {
            try
            {

                string strsql = string.Empty;
                DataTable dt = null;

                // A database that already exists stops the restore before anything is changed.
                strsql = string.Format("Select * from Sysdatabases Where name = '{0}'", EscapeSqlText(DataName));
                dt = OperateData.GetDataTable(connString, strsql);
                if (dt.Rows.Count > 0)
                {
                    throw new Exception("数据库已存在");
                }

                // The version is cut to four characters, so "9.00.1399" is read as "9.00" and
                // passes the check below, while "8.00" does not.
                strsql = "select convert(nvarchar(4),serverproperty('ProductVersion'))";
                dt = OperateData.GetDataTable(connString, strsql);
                string strDBVersion = dt.Rows[0][0].ToString();//sql server 版本号
                // Compared as a version number, so "10.5" comes after "8.00".
                if (new Version(strDBVersion) > new Version(SQL2000))
                {
                    // Turns on advanced options and then Ad Hoc Distributed Queries, running
                    // RECONFIGURE after each change.
                    strsql = @"EXEC sp_configure 'show advanced options', 1 
RECONFIGURE
EXEC sp_configure 'Ad Hoc Distributed Queries', 1
RECONFIGURE";
                    OperateData.ExecuteSqlScript(connString, strsql);
                }
                // Plain concatenation, so filePath must end with a separator: "D:\bak\" and "K3"
                // give "D:\bak\K3.bak".
                sFile = filePath + sFile + ".bak";
                dt = OperateData.GetDataTable(connString, "RESTORE FILELISTONLY from  DISK =  '" + EscapeSqlText(sFile) + "'");
                // The first data file and the first log file listed in the backup are the ones
                // moved; a backup lacking either makes the indexing throw.
                DataRow dr = dt.Select("Type='D'")[0];

                string strDataName = dr["LogicalName"].ToString();//又备份数据库中追出来的数据逻辑文件名

                dr = dt.Select("Type='L'")[0];
                string strDataLogName = dr["LogicalName"].ToString();//又备份数据库中追出来的Log逻辑文件名
                // Example: DataName AIS1 with data folder "D:\data\" puts the data file at
                // D:\data\AIS1_Data.mdf; REPLACE lets the restore overwrite existing files.
                strsql = "RESTORE DATABASE [" + EscapeSqlName(DataName) + "] from disk='" + EscapeSqlText(sFile) + "' with recovery," + "move '" +
                    EscapeSqlText(strDataName) + "' to '" + EscapeSqlText(strDataFilePath + DataName) + "_Data.mdf'," +
                    "move '" + EscapeSqlText(strDataLogName) + "' to '" + EscapeSqlText(strDataLogFilePath + DataName) + "_log.ldf',replace";
                OperateData.ExecuteSqlScript(connString, strsql);

                // Runs only after a successful restore, because a failed script throws before it.
                strsql = string.Format("ALTER DATABASE [{0}] SET  RECOVERY SIMPLE", EscapeSqlName(DataName));
                OperateData.ExecuteSqlScript(connString, strsql);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates an empty database after the same existence check as CreateK3DB.
        /// </summary>
        public static void CreateDB(string DataName, string strDataFilePath, string strDataLogFilePath, string connString)
        {
            try
            {
                string strsql = string.Format("Select * from Sysdatabases Where name = '{0}'", EscapeSqlText(DataName));
                DataTable dt = OperateData.GetDataTable(connString, strsql);
                if (dt.Rows.Count > 0)
                {
                    throw new Exception("数据库已存在");
                }
                // Example: DataName AIS1 gives logical files AIS1_Data and AIS1_log, at
                // strDataFilePath + "AIS1_Data.mdf" and strDataLogFilePath + "AIS1_log.ldf", each
                // starting at size 10 with the Chinese_PRC_CI_AS collation.
                strsql = "CREATE DATABASE [" + EscapeSqlName(DataName) + "] on (name=[" + EscapeSqlName(DataName) + "_Data],filename='" + EscapeSqlText(strDataFilePath
                    + DataName) + "_Data.mdf' ,size = 10)" + " LOG ON (name=[" + EscapeSqlName(DataName) + "_log],filename='" + EscapeSqlText(strDataLogFilePath
                    + DataName) + "_log.ldf' ,size = 10) COLLATE Chinese_PRC_CI_AS";

                OperateData.ExecuteSqlScript(connString, strsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
