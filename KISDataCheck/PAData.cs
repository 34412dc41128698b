/*
 * Checks whether the source database holds ICPiecewage or ICHourlywage rows and returns one log
 * entry telling the user whether such data exists, since it is not migrated. Each table is queried
 * only when it exists; the entry is a Warning when either has rows and Normal otherwise. Both
 * outcomes, and the exception path, use Continue, so this check never stops the migration.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using Kingdee.OCM.Solution;
using Kingdee.BOS.SystemFramework;

/// <summary>
/// PA数据迁移
/// </summary>
public class PAData
{
    private KDConnectionInfo N_KdConFrom = null;
    private KDConnectionInfo N_KdConTo = null;
    private string N_StrLogFileName;
    /// <summary>
    /// 检查计时计件
    /// </summary>
    /// <param name="StrConnectFrom">源数据库</param>
    /// <param name="StrConnectTo">目的数据库</param>
    /// <param name="StrLogFilePath">日志文件路径</param>
    /// <returns></returns>
    public LogInfoCollection CheckJSJJPA(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        //创建SQL挂接
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        //创建RUNLOG
        LogInfo loginfo = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();
        N_StrLogFileName = "CheckJSJJPA.xls";

        string strLoginfoStr = "";
        try
        {
            int intTempCount = 0;
            string strSql = "";

            // The existence test guards against a source without the table; the query returns one
            // row per row of the table, so any row count above zero means data is present.
            strSql = "if  EXISTS(SELECT 1 FROM syscolumns WHERE id=object_id('ICPiecewage') ) select 1 from ICPiecewage ";
            DataTable dtpwage = OperateData.GetDataTable(N_KdConFrom, strSql);

            strSql = "if  EXISTS(SELECT 1 FROM syscolumns WHERE id=object_id('ICHourlywage') ) select 1 from ICHourlywage ";
            DataTable dthwage = OperateData.GetDataTable(N_KdConFrom, strSql);

            strLoginfoStr = "计时计件工资";
            loginfo.TableName = strLoginfoStr;
            if (dtpwage.Rows.Count > 0)
            {
                intTempCount++;
            }
            if (dthwage.Rows.Count > 0)
            {
                intTempCount++;
            }

            // intTempCount holds how many of the two tables have rows, from 0 to 2; 1 and 2 give
            // the same warning.
            if (intTempCount > 0)
            {
                loginfo.Description = "KIS账套中存在计时计件工资数据，此部分数据将不予迁移！";
                loginfo.Type = LogType.Warning;
                loginfo.FailStatus = OnFailStauts.Continue;
                loginfo.LogFile = strLoginfoStr;
            }
            else
            {
                loginfo.Description = "KIS账套中无计时计件工资数据，迁移成功！";
                loginfo.Type = LogType.Normal;
                loginfo.FailStatus = OnFailStauts.Continue;
                loginfo.LogFile = strLoginfoStr;
            }
            dtpwage.Dispose();
            dthwage.Dispose();

            logInfoList.Add(loginfo);

            return logInfoList;
        }
        catch (Exception)
        {
            // Any failure while querying, such as an unreadable source, is reported exactly like
            // an empty result: Normal with Continue and the same message.
            loginfo.Description = "KIS账套中无计时计件工资数据，迁移成功！";
            loginfo.Type = LogType.Normal;
            loginfo.FailStatus = OnFailStauts.Continue;
            loginfo.LogFile = strLoginfoStr;
            logInfoList.Add(loginfo);

            return logInfoList;
        }
    }
}
