/*
 * Keeps Table items in a serializable list, with typed add, remove and read by position.
 */
using System;
using System.Collections;


namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 数据来源表表名集合
    /// </summary>
    [Serializable()]
    public class SourceTableCollection : CollectionBase
    {
        /// <summary>
        /// 索引
        /// </summary>
        public Table this[int index]
        {
            // 以下代码必需，用于进行索引  
            get { return ((Table)(this.List[index])); }
        }
        /// <summary>
        /// 追加
        /// </summary>
        public int Add(Table tb)
        {
            // Returns the new item's zero-based index, so the first add gives 0; null throws
            // ArgumentNullException.
            return (this.List.Add(tb));
        }
        /// <summary>
        /// 移除
        /// </summary>
        public void Remove(Table tb)
        {
            // Removes only the first equal item; one not present throws ArgumentException.
            this.List.Remove(tb);
        }
    }

}
