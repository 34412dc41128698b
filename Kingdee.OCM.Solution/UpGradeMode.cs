namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 升级模式枚举
    /// </summary>
    public enum UpGradeMode
    {
        /// <summary>
        /// SQL
        /// </summary>
        SQL,
        /// <summary>
        /// 存储过程
        /// </summary>
        UPGRADE
    };
}
