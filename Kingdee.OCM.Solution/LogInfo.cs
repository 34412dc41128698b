/*
 * Holds one log entry's fields and formats it as a single line. The constructor sets a prompt
 * type, skip-on-fail status, the current time and empty strings for the text fields. DbType and
 * DbVersion stay null until assigned.
 */
using System;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 描述一条日志信息
    /// </summary>
    public class LogInfo
    {
        /// <summary>
        /// 日志类型
        /// </summary>
        public LogType Type;

        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime LogTime;

        /// <summary>
        /// 基本表称
        /// </summary>
        public string TableName;

        /// <summary>
        /// 基本表描述
        /// </summary>
        public string Description;

        /// <summary>
        /// 如果发生问题后的处理情况
        /// </summary>
        public OnFailStauts FailStatus;

        /// <summary>
        /// 日志文件目录
        /// </summary>
        public string LogFile;

        /// <summary>
        /// 数据库类型
        /// </summary>
        public string DbType;

        /// <summary>
        /// 数据库版本
        /// </summary>
        public string DbVersion;

        /// <summary>
        /// 日志的默认构造方法
        /// </summary>
        public LogInfo()
        {
            Type = LogType.PROMPT;
            TableName = string.Empty;
            Description = string.Empty;
            LogTime = DateTime.Now;
            FailStatus = OnFailStauts.SKIP;
            LogFile = string.Empty;
        }

        /// <summary>
        /// 把日志类型转换字符串输出
        /// </summary>
        public override string ToString()
        {
            string logInfoStr = string.Empty;

            // Each part is prefixed with four spaces, giving "    [time]    table    description
            // label".
            logInfoStr = string.Format("    {0}", "[" + LogTime.ToString() + "]");
            // TableName and Description start empty so ToString works on a fresh entry. If either
            // is later set to null, ToString throws.
            logInfoStr += string.Format("    {0}", TableName.ToString());
            logInfoStr += string.Format("    {0}", Description.ToString());
            // ERROR and WARN get their own labels; every other type gets the prompt label.
            if (Type == LogType.ERROR)
            {
                logInfoStr += string.Format("    {0}", "错误信息");
			}else
            {
                if (Type == LogType.WARN)
                {
                    logInfoStr += string.Format("    {0}", "警告信息");
                }else
                {
                    logInfoStr += string.Format("    {0}", "提示信息");
                }
            }
            return logInfoStr;
            
        }

    }
}
