using System;
using System.Collections;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 字段集合
    /// </summary>
    [Serializable()]
    public class FieldsCollection : CollectionBase
    {

        /// <summary>
        /// 索引
        /// </summary>
        public Field this[int index]
        {
            // 以下代码必需，用于进行索引  
            get { return ((Field)(this.List[index])); }
        }
        /// <summary>
        /// 追加
        /// </summary>
        public int Add(Field fd)
        {
            // Returns the new field's zero-based index; duplicates are kept, and null throws
            // ArgumentNullException.
            return (this.List.Add(fd));
        }
        /// <summary>
        /// 移除
        /// </summary>
        public void Remove(Field fd)
        {
            // Removes only the first equal field; throws ArgumentException if it is absent.
            this.List.Remove(fd);
        }
    }

}
