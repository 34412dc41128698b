/*
 * Entry points for the receivables and payables checks: bill accounting items, closing status, and
 * bills after the opening period. Each of the three methods rebuilds the source and target
 * connection fields from its arguments, sets the instance's log file name for that check and
 * returns null. Because all three write the same fields, an instance reflects only the most recent
 * call. Their catch blocks build one Error entry with Stop, labelled with the check's name and the
 * exception text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;

namespace KICV60Extention
{
    /// <summary>
    /// 机能：应收应付数据检查
    /// </summary>
    public class RPData
    {
        /// <summary>
        /// Shared by all three checks and overwritten at the start of each call.
        /// </summary>
        KDConnectionInfo N_KdConFrom;
        KDConnectionInfo N_KdConTo;
        string N_StrLogFileName = "";

        /// <summary>
        /// 应收应付检查单据核算项目是否符合K3要求:(只适用于账套中只用到一个核算项目的情况)
        /// </summary>
        public LogInfoCollection CheckRPNoItem(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo logInfo = new LogInfo();
            LogInfoCollection logInfos = new LogInfoCollection();
            N_StrLogFileName = "CheckRPNoItem.xls";

            try
            {
                // Returns null, not an empty collection, so the caller receives no entries for
                // this check.
                logInfos = null;
                return logInfos;
            }
            catch (Exception ex)
            {
                logInfo.TableName = "应收应付单据核算项目检查";
                logInfo.Description = "应收应付单据核算项目检查：" + ex.Message;
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
                logInfos.Add(logInfo);
                return logInfos;
            }
        }

        public LogInfoCollection CheckRPFinish(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo logInfo = new LogInfo();
            LogInfoCollection logInfos = new LogInfoCollection();
            N_StrLogFileName = "CheckRPFinish.xls";

            try
            {
                // Same null result as the accounting item check; only the fields and the log file
                // name change.
                logInfos = null;
                return logInfos;
            }
            catch (Exception ex)
            {
                logInfo.TableName = "结账状态检查";
                logInfo.Description = "结账状态检查：" + ex.Message;
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
                logInfos.Add(logInfo);
                return logInfos;
            }
        }

        /// <summary>
        /// 应收应付期初检查后期单据是否符合规则
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        public LogInfoCollection CheckRPBill(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo logInfo = new LogInfo();
            LogInfoCollection logInfos = new LogInfoCollection();
            N_StrLogFileName = "CheckRPBill.xls";

            try
            {
                // Same null result; callers must handle null before reading entries.
                logInfos = null;
                return logInfos;
            }
            catch (Exception ex)
            {
                logInfo.TableName = "应收应付后期单据检查";
                logInfo.Description = "应收应付后期单据检查：" + ex.Message;
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
                logInfos.Add(logInfo);
                return logInfos;
            }
        }
    }
}
