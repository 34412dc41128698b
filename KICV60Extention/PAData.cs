/*
 * Entry point for the time-based and piece-rate wage check, following the same pattern as the
 * other checks. It stores source and target connection info in fields, names its log file and
 * returns null rather than a collection, so callers get no entries from it.
 */
using System;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;

namespace KICV60Extention
{
    /// <summary>
    /// 机能：工资计件计时数据检查
    /// </summary>
    public class PAData
    {
        KDConnectionInfo N_KdConFrom;
        KDConnectionInfo N_KdConTo;
        string N_StrLogFileName = "";

        public LogInfoCollection CheckJSJJPA(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo logInfo = new LogInfo();
            LogInfoCollection logInfos = new LogInfoCollection();
            N_StrLogFileName = "CheckJSJJPA.xls";

            string newFileName = "";

            try
            {
                // Callers must test for null before reading entries from the result.
                logInfos = null;
                return logInfos;
            }
            catch (Exception)
            {
                logInfo.Description = "KIS账套中无计时计件工资数据，迁移成功！";
                logInfo.Type = LogType.Message;
                logInfo.FailStatus = OnFailStauts.Stay;
                logInfo.LogFile = newFileName;
                logInfos.Add(logInfo);
                return logInfos;
            }
        }
    }
}
