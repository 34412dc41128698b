/*
 * Runs the currency exchange step through a modal form and turns the form's success flag into a
 * single log entry. The source connection is handed to the form before it is shown. When the form
 * closes, its State chooses between a Message entry and an Error entry that stops the migration.
 */
using System;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;

namespace KICV60Extention
{
    public class BaseDataComm
    {
        KDConnectionInfo N_KdConFrom;

        /// <summary>
        /// 币别数据交互
        /// </summary>
        /// <param name="StrConnectFrom"></param>
        /// <param name="StrConnectTo"></param>
        /// <param name="StrLogFilePath"></param>
        public LogInfoCollection CheckCurrencyComm(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
        {
            N_KdConFrom = new KDConnectionInfo();
            N_KdConFrom.ConnectionString = StrConnectFrom;          

            //------------基础资料-------------------
            frmCurrency m_hCurrency = new frmCurrency();
            m_hCurrency.KDConect = N_KdConFrom;

            LogInfo logInfo = new LogInfo();
            bool state;
            LogInfoCollection logInfos = new LogInfoCollection();
            // ShowDialog blocks until the user closes the form, so State holds the final outcome
            // when it is read.
            m_hCurrency.ShowDialog();
            // State is read before Dispose, while the form object is still live.
            state = m_hCurrency.State;
            m_hCurrency.Dispose();
            logInfo.TableName = "币别基础资料数据交互";
            if (state)
            {
                logInfo.Description = "币别基础资料交互完成！";
                logInfo.Type = LogType.Message;
            }
            else
            {
                logInfo.Description = "币别基础资料交互未完成！";
                logInfo.Type = LogType.Error;
                logInfo.FailStatus = OnFailStauts.Stop;
            }
            logInfos.Add(logInfo);
            return logInfos;
        }

    }
}
