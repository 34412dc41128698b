/*
 * Keeps FieldSource items in a serializable list, with typed add, remove and read by position.
 */
using System;
using System.Collections;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 字段关联集合
    /// </summary>
    [Serializable()]
    public class FieldSourceCollection : CollectionBase
    {

        /// <summary>
        /// 索引
        /// </summary>
        public FieldSource this[int index]
        {
            // 以下代码必需，用于进行索引  
            get { return ((FieldSource)(this.List[index])); }
        }
        /// <summary>
        /// 追加
        /// </summary>
        public int Add(FieldSource fs)
        {
            // Returns the new item's zero-based index, so the first add gives 0; null throws
            // ArgumentNullException.
            return (this.List.Add(fs));
        }
        /// <summary>
        /// 移除
        /// </summary>
        public void Remove(FieldSource fs)
        {
            // Removes only the first equal item; one not present throws ArgumentException.
            this.List.Remove(fs);
        }
    }

}
