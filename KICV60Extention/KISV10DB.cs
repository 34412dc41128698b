/*
 * Copies every user table of a source KIS book into the target database under a KIS_ prefix, using
 * SQL Server's OpenDataSource. TranKisDB first turns on 'Ad Hoc Distributed Queries' on both
 * servers when their major version is above 8. It then lists the source tables through an OLE DB
 * schema query and calls TransTable for each one. TransTable drops any earlier copy, pulls the
 * table across with SELECT INTO and adds an FK3InterID column, returning an error message instead
 * of throwing. Per-table errors are gathered into a table exported to Excel, and the finally block
 * closes the connection and switches the server options back off.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Kingdee.OCM.Solution;

namespace KICV60Extention
{
    public static class KISV10DB
    {
        /// <summary>
        /// 传输KIS账套数据库中的数据表
        /// </summary>
        /// <param name="srcdb"></param>
        /// <param name="dstdb"></param>
        /// <param name="logFilePath"></param>
        /// <returns></returns>
        public static LogInfoCollection TranKisDB(string srcdb, string dstdb, string logFilePath)
        {
            OleDbConnection oleConn = new OleDbConnection();
            LogInfoCollection logInfos = new LogInfoCollection();
            LogInfo logInfo = new LogInfo();
            logInfo.TableName = "KIS_K3数据表传输...";

            // Collects one row per failed table, with its name and message; a non-empty table
            // turns the whole transfer into an Error with Stop.
            DataTable dtExp = new DataTable();
            dtExp.Columns.Add("表名");
            dtExp.Columns.Add("错误信息");

            string strSql;
            DataTable dtProperty;
            // Both start at "0" so the finally block skips the reset on a server whose version was
            // never read, for example the target when the source query threw.
            string srcVersion = "0", dstVersion = "0";
            string strError;
            DataRow newrow;
            string m_strLogFile;

            try
            {
                strSql = "SELECT SERVERPROPERTY('ProductVersion') AS SqlVersion";
                dtProperty = OperateData.GetDataTable(srcdb, strSql);
                // Keeps the text before the first dot as the major version: 10.50.1600.1 gives 10,
                // which is above 8 and turns the option on. A value without a dot makes IndexOf
                // return -1 and Substring throw, which lands in the catch.
                srcVersion = dtProperty.Rows[0]["SqlVersion"].ToString().Trim().Substring(0, dtProperty.Rows[0]["SqlVersion"].ToString().Trim().IndexOf("."));
                if (System.Convert.ToInt32(srcVersion) > 8)
                {
                    strSql = "";
                    // Advanced options must be on before sp_configure accepts 'Ad Hoc Distributed
                    // Queries', and each change needs reconfigure to take effect. The target needs
                    // the option because TransTable runs OpenDataSource there.
                    strSql = " exec sp_configure 'show advanced options',1  " + Environment.NewLine;
                    strSql = strSql + " reconfigure  " + Environment.NewLine;
                    strSql = strSql + " exec sp_configure 'Ad Hoc Distributed Queries',1  " + Environment.NewLine;
                    strSql = strSql + " reconfigure  " + Environment.NewLine;
                    OperateData.ExecuteSqlScript(srcdb, strSql);
                }

                strSql = "SELECT SERVERPROPERTY('ProductVersion') AS SqlVersion";
                dtProperty = OperateData.GetDataTable(dstdb, strSql);
                dstVersion = dtProperty.Rows[0]["SqlVersion"].ToString().Trim().Substring(0, dtProperty.Rows[0]["SqlVersion"].ToString().Trim().IndexOf("."));
                if (System.Convert.ToInt32(dstVersion) > 8)
                {
                    strSql = "";
                    strSql = " exec sp_configure 'show advanced options',1  " + Environment.NewLine;
                    strSql = strSql + " reconfigure  " + Environment.NewLine;
                    strSql = strSql + " exec sp_configure 'Ad Hoc Distributed Queries',1  " + Environment.NewLine;
                    strSql = strSql + " reconfigure  " + Environment.NewLine;
                    OperateData.ExecuteSqlScript(dstdb, strSql);
                }

                // srcdb is used as an OLE DB connection string here and is also the string
                // TransTable passes to OpenDataSource.
                oleConn.ConnectionString = srcdb;
                if (oleConn.State == ConnectionState.Closed)
                {
                    oleConn.Open();
                }
                // The restriction array limits the schema rowset to objects of type TABLE, so
                // views and system tables are not copied.
                DataTable tableNames = oleConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow dtrow in tableNames.Rows)
                {
                    // Rows whose name is blank or the text NULL are skipped.
                    if (!dtrow["Table_Name"].ToString().Trim().Equals(string.Empty) && !dtrow["Table_Name"].ToString().Trim().ToUpper().Equals("NULL"))
                    {
                        // TransTable reports failure by returning text, so one table's error does
                        // not stop the loop over the others.
                        strError = TransTable(srcdb, dstdb, dtrow["Table_Name"].ToString());

                        if (strError.Length != 0)
                        {
                            newrow = dtExp.NewRow();
                            newrow["表名"] = dtrow["Table_Name"].ToString();
                            newrow["错误信息"] = strError;

                            dtExp.Rows.Add(newrow);
                        }
                    }                                                                                                                             
                }

                if (dtExp.Rows.Count > 0)
                {
                    m_strLogFile = "KIS_K3数据表传输";
                    // The workbook is written under logFilePath with the name set just above, and
                    // LogFile carries that name so the user can find it.
                    LogExcel.ExportExcel(logFilePath, m_strLogFile, dtExp);

                    logInfo.Type = LogType.Error;
                    logInfo.FailStatus = OnFailStauts.Stop;
                    logInfo.Description = "传输出现错误,具体请查看日志文件:";
                    logInfo.LogFile = m_strLogFile;
                }
                else
                {
                    logInfo.Description = "传输完成.";
                    logInfo.Type = LogType.Message;
                    // Stay together with a Message type marks a clean run that lets the migration
                    // continue.
                    logInfo.FailStatus = OnFailStauts.Stay;
                    logInfo.LogFile = string.Empty;
                }

                logInfos.Add(logInfo);
                return logInfos;
            }
            catch (System.Exception ee)
            {
                // FailStatus is left at whatever LogInfo starts with, unlike the per-table error
                // branch, which sets Stop.
                logInfo.Type = LogType.Error;
                logInfo.Description = "传输出现异常错误:" + ee.Message;
                logInfos.Add(logInfo);
                return logInfos;
            }
            finally
            {
                if (oleConn.State != ConnectionState.Closed)
                    oleConn.Close();

                // Settings are turned back off in reverse order: the option first, then advanced
                // options, also when the transfer threw after turning them on. Failures here are
                // ignored so they cannot hide the result of the transfer.
                if (System.Convert.ToInt32(srcVersion) > 8)
                {
                    strSql = " exec sp_configure 'Ad Hoc Distributed Queries',0  " + Environment.NewLine;
                    strSql = strSql + " reconfigure  " + Environment.NewLine;
                    strSql = strSql + " exec sp_configure 'show advanced options',0  " + Environment.NewLine;
                    strSql = strSql + " reconfigure" + Environment.NewLine;

                    try
                    {
                        OperateData.ExecuteSqlScript(srcdb, strSql);
                    }
                    catch { }
                }

                if (System.Convert.ToInt32(dstVersion) > 8)
                {
                    strSql = " exec sp_configure 'Ad Hoc Distributed Queries',0  " + Environment.NewLine;
                    strSql = strSql + " reconfigure  " + Environment.NewLine;
                    strSql = strSql + " exec sp_configure 'show advanced options',0  " + Environment.NewLine;
                    strSql = strSql + " reconfigure" + Environment.NewLine;

                    try
                    {
                        OperateData.ExecuteSqlScript(dstdb, strSql);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 传输指定的KIS账套中的表
        /// </summary>
        /// <param name="srcdb"></param>
        /// <param name="dstdb"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private static string TransTable(string srcdb, string dstdb, string TableName)
        {
            //-------子系统表处理数据库名不同
            string strPath = "";
            int intStart;
            int intEnd;
            // Quotes are doubled for names placed inside string literals, and closing brackets are
            // doubled for bracketed identifiers: a table named a]b'c becomes 'KIS_a]b''c' and
            // [KIS_a]]b'c].
            string tableLiteral = TableName.Replace("'", "''");
            string tableIdentifier = TableName.Replace("]", "]]");
            try
            {
                // Drops any KIS_ copy left by an earlier run, because SELECT INTO fails when the
                // target table already exists.
                string strSql = "if exists (select * from dbo.sysobjects where id = object_id(N'KIS_" + tableLiteral + "') " +
                                "and OBJECTPROPERTY(id, N'IsUserTable') = 1)" + Environment.NewLine +
                                "drop table [KIS_" + tableIdentifier + "]";
                OperateData.ExecuteSqlScript(dstdb, strSql);

                // Reads the database name from the connection string. For ...;Initial
                // Catalog=Demo;Data Source=host, intStart points at the key, 16 is its length, and
                // the text up to the next semicolon gives Demo; with no later semicolon the name
                // runs to the end of the string.
                intStart = srcdb.IndexOf("Initial Catalog=", 0, srcdb.Length, System.StringComparison.OrdinalIgnoreCase);
                if (intStart > 0)
                {
                    intEnd = srcdb.IndexOf(";", intStart + 1);
                    if (intEnd < 0)
                        intEnd = srcdb.Length;
                    strPath = srcdb.Substring(intStart + 16, intEnd - intStart - 16);
                }

                // The source connection string sits inside a quoted literal, so its quotes are
                // doubled as well; the result reads FROM OpenDataSource('SQLOLEDB',
                // '...').Demo.dbo.[table].
                strSql = "SELECT * INTO [KIS_" + tableIdentifier + "]" + Environment.NewLine +
                    "FROM OpenDataSource('SQLOLEDB', '" + srcdb.Replace("'", "''") + "')" + Environment.NewLine;
                strSql = strSql + "." + strPath + ".dbo.[" + tableIdentifier + "]";
            
                OperateData.ExecuteSqlScript(dstdb, strSql);

                //处理类型是用户自定义中遇到“COMPUTE”等关键字时，查询和修改表结构会报错的问题
                ///增加FK3InterID列，用于记录K3单据或明细单据的内码
                strSql = "IF NOT EXISTS(SELECT 1 FROM sysobjects t1 INNER JOIN syscolumns t2 ON t1.id = t2.id WHERE (t1.name = 'KIS_" + tableLiteral + "') AND (t2.name = 'FK3InterID'))";
                strSql = strSql + "ALTER TABLE [KIS_" + tableIdentifier + "] ADD FK3InterID INT default(0)";
                OperateData.ExecuteSqlScript(dstdb, strSql);

                return "";

            }
            catch (Exception ex)
            {
                // Any failure is returned as the message text; an empty string means the table was
                // copied.
                return ex.Message;
            }
        }

    }
}
