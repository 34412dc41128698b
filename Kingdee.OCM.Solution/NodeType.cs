using System;
using System.Xml.Serialization;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 节点类型枚举
    /// </summary>
    public enum NodeType { 
        /// <summary>
        /// 系统默认
        /// </summary>
        System, 
        /// <summary>
        /// 文件夹
        /// </summary>
        Folder, 
        /// <summary>
        /// 表
        /// </summary>
        Table, 
        /// <summary>
        /// 操作
        /// </summary>
        Action 
    };

    /// <summary>
    /// 初始化失败状态枚举
    /// </summary>
    public enum OnFailStauts
    { 
        /// <summary>
        /// 跳过
        /// </summary>
        SKIP, 
        /// <summary>
        /// 终止
        /// </summary>
        STOP, 
        /// <summary>
        /// 暂停
        /// </summary>
        PAUSE, 
        /// <summary>
        /// 询问
        /// </summary>
        ASKUSER,
        /// <summary>
        /// 继续
        /// </summary>
        Continue,
        // The names that the plug-ins use
        Stop = STOP, Cancel = STOP, Aborted = STOP, Stay = PAUSE, Failure = PAUSE
    };

    /// <summary>
    /// 表映射类型枚举
    /// </summary>
    public enum TableMappingType
    { 
        /// <summary>
        /// 无关联
        /// </summary>
        NoUnit, 
        /// <summary>
        /// 记录关联
        /// </summary>
        RecordUnit, 
        /// <summary>
        /// 字段关联
        /// </summary>
        FieldUnit 
    };
}
