namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 数据库类型枚举
    /// </summary>
    public enum DatabaseType
    { 
        /// <summary>
        /// Sql server
        /// </summary>
        SQLSERVER, 
        /// <summary>
        /// Oracle
        /// </summary>
        ORACLE, 
        /// <summary>
        /// DB2
        /// </summary>
        DB2, 
        /// <summary>
        /// Sybase
        /// </summary>
        SYBASE, 
        /// <summary>
        /// Access
        /// </summary>
        ACCESS 
    };
}
