/*
 * Copies every base table of a source database into the target SQL Server database as a table
 * named with a KIS_ prefix, and reports the outcome as one log entry. TranKisDB reads the target's
 * major version, turns on ad hoc distributed queries when needed, lists the source tables through
 * an OleDb schema query and calls TransTable for each one. TransTable drops any earlier KIS_ copy,
 * runs SELECT INTO through OpenDataSource on the target and adds an FK3InterID column. Per-table
 * failures are collected into a table that is exported as a spreadsheet, and the options are
 * switched off again in the finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Kingdee.OCM.Solution;
using Kingdee.BOS.SystemFramework;

/// <summary>
/// 数据库ldb数据迁移
/// </summary>
public static class KISV10DB
{
    /// <summary>
    /// 迁移KIS数据表
    /// </summary>
    /// <param name="srcdb"></param>
    /// <param name="dstdb"></param>
    /// <param name="logFilePath"></param>
    /// <returns></returns>
    public static LogInfoCollection TranKisDB(string srcdb, string dstdb, string logFilePath)
    {
        OleDbConnection dbConn = new OleDbConnection();
        // Starts at "0" so that the finally block skips the option reset when the version query
        // fails before a real version is read.
        string dstVersion = "0";
        LogInfoCollection logInfoList = new LogInfoCollection();

        LogInfo loginfo = new LogInfo();
        loginfo.TableName = "KIS_K3数据表传输...";

        DataTable errortable = new DataTable();
        errortable.Columns.Add("表名");
        errortable.Columns.Add("错误信息");

        try
        {

            string strSql = "SELECT SERVERPROPERTY('ProductVersion') AS SqlVersion";
            DataTable dt = OperateData.GetDataTable(dstdb, strSql);
            // Keeps the text before the first dot of the product version, so "10.50.1600.1"
            // becomes "10"; a version with no dot makes Substring throw and lands in the catch
            // block.
            dstVersion = dt.Rows[0]["SqlVersion"].ToString().Trim().Substring(0, dt.Rows[0]["SqlVersion"].ToString().Trim().IndexOf("."));

            // Major versions above 8 get ad hoc distributed queries switched on, because
            // TransTable reads the source through OpenDataSource; 'show advanced options' must be
            // on first or the second option cannot be set. The version is the target server's.
            if (Convert.ToInt32(dstVersion) > 8)
            {
                strSql = "";
                strSql = " exec sp_configure 'show advanced options',1  " + Environment.NewLine;
                strSql = strSql + " reconfigure  " + Environment.NewLine;
                strSql = strSql + " exec sp_configure 'Ad Hoc Distributed Queries',1  " + Environment.NewLine;
                strSql = strSql + " reconfigure  " + Environment.NewLine;

                // The settings are changed on the target server, where the SELECT INTO with
                // OpenDataSource runs.
                OperateData.ExecuteSqlScript(dstdb, strSql);
            }

            dbConn.ConnectionString = srcdb;
            if (dbConn.State == System.Data.ConnectionState.Closed)
            {
                dbConn.Open();
            }

            // The restriction array filters by catalog, schema, name and type; only the type is
            // set, so all tables of type TABLE are returned and views and system tables are left
            // out.
            DataTable tableNames = dbConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            foreach (DataRow drTable in tableNames.Rows)
            {
                // Rows whose name is blank or the literal text NULL are skipped.
                if (!drTable["Table_Name"].ToString().Trim().Equals(String.Empty) && !drTable["Table_Name"].ToString().Trim().ToUpper().Equals("NULL"))
                {
                    // TransTable returns an empty string on success and the exception message on
                    // failure, so one bad table is recorded and the loop goes on with the next.
                    string errInfo = TransTable(srcdb, dstdb, drTable["Table_Name"].ToString());
                    if (errInfo.Length > 0)
                    {
                        DataRow newrow = errortable.NewRow();
                        newrow["表名"] = drTable["Table_Name"].ToString();
                        newrow["错误信息"] = errInfo;
                        errortable.Rows.Add(newrow);
                    }
                }
            }

            // Any failed table makes the whole transfer an Error with Stop, and the failures are
            // exported to a spreadsheet under logFilePath.
            if (errortable.Rows.Count > 0)
            {
                string logFileName = "KIS_K3数据表传输";
                LogExcel.ExportExcel(logFilePath, logFileName, errortable); //执行导出表 

                loginfo.Type = LogType.Error;
                loginfo.FailStatus = OnFailStauts.Stop;
                loginfo.Description = "传输出现错误,具体请查看日志文件:";
                loginfo.LogFile = logFileName;
            }
            else
            {
                loginfo.Description = "传输完成.";
                loginfo.Type = LogType.Normal;
                loginfo.FailStatus = OnFailStauts.Continue;
                loginfo.LogFile = string.Empty;
            }

            logInfoList.Add(loginfo);
            return logInfoList;
        }
        catch (Exception ex)
        {
            // Reached only for failures outside the per-table work, such as the version query,
            // opening the source or reading its schema; no spreadsheet is written in this case.
            loginfo.Type = LogType.Error;
            loginfo.Description = "传输出现异常错误:" + ex.Message;
            logInfoList.Add(loginfo);
            return logInfoList;
        }
        finally
        {
            if (dbConn.State != System.Data.ConnectionState.Closed)
                dbConn.Close();

            // Options are reset in reverse order of enabling, also when an exception was thrown
            // after they were turned on. A failure here cannot hide the result of the transfer.
            if (Convert.ToInt32(dstVersion) > 8)
            {
                string strSql = " exec sp_configure 'Ad Hoc Distributed Queries',0  " + Environment.NewLine;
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
    /// Returns an empty string when all three target scripts succeed, else the message of the first
    /// exception; a failure after the drop leaves the target without a KIS_ copy of the table.
    /// </summary>
    private static string TransTable(string srcdb, string dstdb, string TableName)
    {
        string srcDbName = "";
        int intStart = 0;
        int intEnd = 0;
        try
        {
            // quotedName goes into string literals such as object_id and the sysobjects name test,
            // bracketName into bracketed identifiers, so a name A]B becomes [KIS_A]]B].
            string quotedName = TableName.Replace("'", "''");
            string bracketName = TableName.Replace("]", "]]");

            // SELECT INTO fails when the target table already exists, so an earlier copy is
            // dropped first; the IsUserTable test limits the drop to user tables.
            string strSql = "if exists (select * from dbo.sysobjects where id = object_id(N'KIS_" + quotedName + "') and OBJECTPROPERTY(id, N'IsUserTable') = 1)";
            strSql = strSql + Environment.NewLine + "drop table [KIS_" + bracketName + "]";

            OperateData.ExecuteSqlScript(dstdb, strSql);


            // Takes the database name from the source connection string: for "Data
            // Source=s;Initial Catalog=DB1;User ID=u", intStart is 14, the name starts 16
            // characters later at 30 and ends at the next semicolon, giving "DB1"; with no
            // semicolon after it the name runs to the end of the string.
            intStart = srcdb.IndexOf("Initial Catalog=", 0, srcdb.Length, StringComparison.OrdinalIgnoreCase);
            // intStart > 0 means a catalog at the very start of the string (index 0) is not found and
            // srcDbName stays empty.
            if (intStart > 0)
            {
                intEnd = srcdb.IndexOf(";", intStart + 1);
                if (intEnd < 0)
                {
                    intEnd = srcdb.Length;
                }
                srcDbName = srcdb.Substring(intStart + 16, intEnd - intStart - 16);
            }



            // SELECT INTO creates the KIS_ table with the source table's columns and rows; the
            // whole source connection string goes to OpenDataSource as a quoted literal, and the
            // catalog name forms the first part of the four-part name.
            strSql = "SELECT * INTO [KIS_" + bracketName + "]" + Environment.NewLine;
            strSql = strSql + "FROM OpenDataSource('SQLOLEDB', '" + srcdb.Replace("'", "''") + "')" + Environment.NewLine;
            strSql = strSql + ".[" + srcDbName.Replace("]", "]]") + "].dbo.[" + bracketName + "]";

            OperateData.ExecuteSqlScript(dstdb, strSql);

            // FK3InterID is added as INT with default 0 only when the copied table lacks it, so a
            // source table that already has the column keeps its own.
            strSql = "IF NOT EXISTS(SELECT 1 FROM sysobjects t1 INNER JOIN syscolumns t2 ON t1.id = t2.id WHERE (t1.name = 'KIS_" + quotedName + "') AND (t2.name = 'FK3InterID'))";
            strSql += "ALTER TABLE [KIS_" + bracketName + "] ADD FK3InterID INT default(0)";
            OperateData.ExecuteSqlScript(dstdb, strSql);

            return "";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }
}
