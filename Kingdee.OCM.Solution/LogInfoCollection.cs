/*
 * Keeps LogInfo entries in order in the untyped list that CollectionBase holds.
 */
#region 命名空间
using System.Collections.Generic;

#endregion

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 日志集合
    /// </summary>
    public class LogInfoCollection: System.Collections.CollectionBase
    {
        /// <summary>
        /// 日志列表
        /// </summary>
        public LogInfo this[int index]
        {
            get
            {
                // Casts the stored item back to LogInfo; an index outside 0 to Count-1 throws.
                return (LogInfo)List[index];
            }
        }

        /// <summary>
        /// 日志添加操作
        /// </summary>
        public int Add(LogInfo log)
        {
            // Returns the new entry's zero-based position, e.g. 0 for the first add.
            return List.Add(log);
        }

        /// <summary>
        /// 日志删除操作
        /// </summary>
        public void Remove(LogInfo log)
        {
            // Removes only the first matching entry.
            List.Remove(log);
        }
    }
}
