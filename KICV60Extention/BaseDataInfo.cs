/*
 * Verifies that a source book is a KIS trade edition 6.0 book by reading the ServicePack value
 * from t_SystemProfile. Both methods run the same query on the source connection and return a
 * collection with exactly one entry: a Message when the version matches, otherwise an Error with
 * Stop. They differ only in the match rule. CheckKisVesion compares the first six characters of
 * the trimmed value, while CheckKICVesion60 needs the whole trimmed value to match. Any exception,
 * including a failed query, is reported as an unsupported book with the exception text appended.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;

namespace KICV60Extention
{
    /// <summary>
    /// 机能：基础资料数据检查
    /// </summary>
    class BaseDataInfo
    {
        /// <summary>
        /// Connection fields are rebuilt on every call, so an instance holds only the strings from
        /// its latest call.
        /// </summary>
        KDConnectionInfo N_KdConFrom;
        KDConnectionInfo N_KdConTo;
        string N_StrLogFileName = "";
        /// <summary>
        /// 检查账套版本
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        public LogInfoCollection CheckKisVesion(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;

            N_KdConTo = new KDConnectionInfo();
            N_KdConTo.ConnectionString = StrConnectTo;

            LogInfo logInfo = new LogInfo();

            LogInfoCollection logInfos = new LogInfoCollection();
            N_StrLogFileName = "CheckKisVersion.xls";

            try
            {
                //增加判断教学版账套

                string strSql = "";
                string version = "";
                //判断是否是KIS账套
                strSql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";
                DataTable dtVersion = OperateData.GetDataTable(N_KdConFrom, strSql);
                logInfo.TableName = "账套版本检查";
                // No ServicePack row means the source is not a book this migration supports.
                if (dtVersion.Rows.Count > 0)
                {
                    version = dtVersion.Rows[0]["FValue"].ToString().Trim().Substring(0, 6);

                    //教学版增加
                    if (version == "1.0.08")
                    {
                        logInfo.Description = "源账套当前的版本是：KIS商贸版6.0";
                        logInfo.Type = LogType.Message;
                    }
                    else  //真实账套
                    {
                        logInfo.Description = "源账套不是KIS商贸版6.0,不能迁移!";
                        logInfo.Type = LogType.Error;
                        logInfo.FailStatus = OnFailStauts.Stop;
                    }
                }
                else
                {
                    logInfo.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                    logInfo.Type = LogType.Error;
                    logInfo.FailStatus = OnFailStauts.Stop;
                }
                dtVersion.Dispose();
                // The single entry is added only here or in the catch, so the collection never
                // holds more than one entry.
                logInfos.Add(logInfo);
                return logInfos;
            }
            catch (Exception ex)
            {
                logInfo.TableName = "账套版本检查";
                // The exception message is appended directly after the fixed text, with no
                // separator.
                logInfo.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!" + ex.Message;
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
                logInfos.Add(logInfo);
                return logInfos;
            }
        }

        /// <summary>
        /// 检查账套版本
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        public LogInfoCollection CheckKICVesion60(string StrConnectFrom)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;            

            LogInfo logInfo = new LogInfo();

            LogInfoCollection logInfos = new LogInfoCollection();            

            try
            {
                //增加判断教学版账套

                string strSql = "";
                string version = "";
                //判断是否是KIS账套
                strSql = "select FValue from t_SystemProfile where FCategory = 'base' and FKey = 'ServicePack' ";
                DataTable dtVersion = OperateData.GetDataTable(N_KdConFrom, strSql);
                logInfo.TableName = "账套版本检查";
                if (dtVersion.Rows.Count > 0)
                {
                    version = dtVersion.Rows[0]["FValue"].ToString().Trim();

                    //教学版增加
                    if (version == "1.0.08.00")
                    {
                        logInfo.Description = "源账套当前的版本是：KIS商贸版6.0";
                        logInfo.Type = LogType.Message;
                    }
                    else  //真实账套
                    {
                        logInfo.Description = "源账套不是KIS商贸版6.0,不能迁移!";
                        logInfo.Type = LogType.Error;
                        logInfo.FailStatus = OnFailStauts.Stop;
                    }
                }
                else
                {
                    logInfo.Description = "源账套不是当前方案支持的KIS账套,不能迁移!";
                    logInfo.Type = LogType.Error;
                    logInfo.FailStatus = OnFailStauts.Stop;
                }
                dtVersion.Dispose();
                logInfos.Add(logInfo);
                return logInfos;
            }
            catch (Exception ex)
            {
                logInfo.TableName = "账套版本检查";
                logInfo.Description = "账套版本检查：源账套不是当前方案支持的KIS账套,不能迁移!" + ex.Message;
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
                logInfos.Add(logInfo);
                return logInfos;
            }
        }

    }
}
