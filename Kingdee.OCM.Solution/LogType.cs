namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 日志类型枚举
    /// </summary>
    public enum LogType
    { 
        /// <summary>
        /// 警告
        /// </summary>
        WARN, 
        /// <summary>
        /// 错误
        /// </summary>
        ERROR, 
        /// <summary>
        /// 提示
        /// </summary>
        PROMPT, 
        /// <summary>
        /// 成功
        /// </summary>
        RIGHT,
        // The names that the plug-ins use
        Warning = WARN, Error = ERROR, Exception = ERROR, Fatal = ERROR,
        Message = PROMPT, Information = PROMPT, Normal = RIGHT, Success = RIGHT
    };
}
