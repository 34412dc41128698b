/*
 * Entry point for the fixed-asset data check, with the same signature as the other checks. The
 * call stores source and target connection info in fields, names its log file and returns null
 * instead of a collection. The finally block then sets both connection fields back to null, so the
 * instance holds no connection info between calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;

namespace KICV60Extention
{
    public class FAData
    {
        KDConnectionInfo N_KdConFrom;
        KDConnectionInfo N_KdConTo;
        string N_StrLogFileName = "";

        /// <summary>
        /// 检查固定资产的数据是否合法
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        public LogInfoCollection CheckFaDate(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo logInfo = new LogInfo();
            LogInfoCollection logInfos = new LogInfoCollection();
            N_StrLogFileName = "CheckFaDate.xls";

            try
            {
                logInfos = null;
                // Callers receive null here, not an empty collection, and must test for it before
                // reading entries.
                return logInfos;                 
            }
            catch (Exception ex)
            {
                logInfo.TableName = "检查固定资产的数据是否合法";
                logInfo.Description = "检查固定资产的数据是否合法：" + ex.Message;
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
                logInfos.Add(logInfo);
                return logInfos;
            }
            finally
            {
                N_KdConFrom = null;
                N_KdConTo = null;
            }
        }
    }
}
