/*
 * Checks a source book's currency table before migration and reports the outcome as log entries.
 * One call opens a connection from the source string and queries t_Currency for codes longer than
 * three characters. It builds a collection whose first entry is always a success entry for the
 * system options and whose second entry reports the currency result. An entry marked Error with
 * Stop tells the migration flow to halt.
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
    class BaseData
    {
        /// <summary>
        /// 账套选项、币别
        /// </summary>
        /// <param name="srcdb"></param>
        /// <param name="targetdb"></param>
        /// <param name="logFilePath"></param>
        /// <returns></returns>
        public LogInfoCollection CheckSystenOptionInfo(string srcdb, string targetdb, string logFilePath)
        {
            string strTemp = "";
            //---------记录数据表传输日志
            LogInfo logInfo = null;

            KDConnectionInfo kdSrcCon = new KDConnectionInfo();
            kdSrcCon.ConnectionString = srcdb;

            // The system-option entry is added before the try, so the returned collection holds it
            // even when the currency query throws, and callers always get two entries.
            LogInfoCollection logInfos = new LogInfoCollection();
            logInfo = new LogInfo();
            logInfo.TableName = "账套系统选项";
            logInfo.LogTime = DateTime.Now;
            logInfo.Description = "检查成功";
            logInfos.Add(logInfo);

            try
            {
                //综合数据检查
                strTemp = "";
                // Column 1 holds the original code, which the loop below lists; Left(FNumber, 3)
                // shows the shortened code, so USD01 becomes USD.
                strTemp = " select FCurrencyID 币别ID, FNUmber 原币别代码, Left(FNumber, 3) 新币别代码, FName 币别名称, " +
                          " FExchangeRate 汇率, FScale 精度 " +
                          " from t_Currency where Len(FNumber) > 3";
                DataTable m_DTCurrency = OperateData.GetDataTable(kdSrcCon, strTemp);
                if (m_DTCurrency.Rows.Count > 0)
                {
                    logInfo = new LogInfo();
                    logInfo.TableName = "币别代码检查";
                    logInfo.LogTime = DateTime.Now;
                    logInfo.Type = LogType.Error;
                    logInfo.FailStatus = OnFailStauts.Stop;
                    // Error with Stop means the migration cannot go on until the long codes are
                    // shortened in the source book.
                    logInfo.Description = "检查不成功，共发现币别代码超过3位长度的数据：" + m_DTCurrency.Rows.Count.ToString() + "条, 请在原KIS账套中修改币别代码为小于等于3位的数据再重新迁移。";

                    string CurrencyCode = "超长的币别代码为：";
                    foreach (DataRow FTemp in m_DTCurrency.Rows)
                    {
                        // Each code is followed by a run of spaces as a separator, so two hits
                        // give "...：USD01          EUR02          ".
                        CurrencyCode = CurrencyCode + FTemp[1].ToString() + "          ";
                    }
                    logInfo.Description = logInfo.Description + CurrencyCode;
                    logInfos.Add(logInfo);
                }
                else
                {
                    logInfo = new LogInfo();
                    logInfo.TableName = "币别代码检查";
                    logInfo.LogTime = DateTime.Now;
                    logInfo.Description = "检查成功，未发现币别代码超过3位长度的数据。";
                    logInfos.Add(logInfo);
                }
            }
            catch (Exception ex)
            {
                // Query failures are reported under the same currency-check name and also stop the
                // migration.
                logInfo = new LogInfo();
                logInfo.TableName = "币别代码检查";
                logInfo.LogTime = DateTime.Now;
                logInfo.Description = "检查失败，错误信息为：" + ex.Message.ToString();
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
                logInfos.Add(logInfo);
            }

            return logInfos;
        }
    }
}
