namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 映射规则枚举
    /// </summary>
    public enum MappingRule
    {
        /// <summary>
        /// 未指定
        /// </summary>
        NoRule,
        /// <summary>
        /// 源字段直接赋值
        /// </summary>
        SourceDirect,
        /// <summary>
        /// 未使用
        /// </summary>
        NoUsed,
        /// <summary>
        /// 目标表字段映射
        /// </summary>
        TargetInDirect,
        /// <summary>
        /// 源表字段映射
        /// </summary>
        SourceInDirect
    };
}
