using System.Xml.Serialization;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 操作、表对应枚举
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// 升级操作
        /// </summary>
        UpGrade,
        /// <summary>
        /// 检测操作
        /// </summary>
        Check,
        /// <summary>
        /// 配置操作
        /// </summary>
        Configure
    };
}
