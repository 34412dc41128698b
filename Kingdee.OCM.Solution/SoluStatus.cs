namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 方案状态枚举
    /// </summary>
    public enum SoluStatus
    {
        /// <summary>
        /// 常规
        /// </summary>
        Common, 
        /// <summary>
        /// 已映射
        /// </summary>
        Mapped, 
        /// <summary>
        /// 未映射
        /// </summary>
        NotMapped, 
        /// <summary>
        /// 未使用
        /// </summary>
        NotUsed
    }
}
