using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 表类
    /// </summary>
    [Serializable()]
    public class Table
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string Name;

        /// <summary>
        /// 数据源
        /// </summary>
        public string SourceDB;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Table()
        {
            Name = string.Empty;
            // New tables default to a source named "SourceDB" rather than an empty name.
            SourceDB = "SourceDB";
        }
    }

    /// <summary>
    /// 字段类
    /// </summary>
    [Serializable()]
    public class Field : ISerializable
    {
        /// <summary>
        /// 字段名
        /// </summary>
        public string Name;

        /// <summary>
        /// 字段备注
        /// </summary>
        public string Desc;

        /// <summary>
        /// 字段类型
        /// </summary>
        public string Type;

        /// <summary>
        /// 默认值
        /// </summary>
        public string Default;

        /// <summary>
        /// SQL(脚本)
        /// </summary>
        public string Sql;

        /// <summary>
        /// 映射规则
        /// </summary>
        public string MappingRule;

        /// <summary>
        /// 字段条件
        /// </summary>
        public string SqlFilter;

        /// <summary>
        /// 数据源信息
        /// </summary>
        public FieldSourceCollection FieldSources = null;

        /// <summary>
        /// 是否可执行
        /// </summary>
        public int Status;

        /// <summary>
        /// 是否可为空
        /// </summary>
        public Boolean Nullable;

        /// <summary>
        /// 源列的数据类型
        /// </summary>
        public String DataType;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Field()
        {
            Name = string.Empty;
            Desc = string.Empty;
            Type = string.Empty;
            Default = string.Empty;
            Sql = string.Empty;
            // Stored as text. "SourceDirect" matches a MappingRule enum member name.
            MappingRule = "SourceDirect";
            SqlFilter = string.Empty;
            FieldSources = new FieldSourceCollection();
            // Status is an int here, with 1 as the default for a new field, unlike the Boolean
            // Status on BizObject.
            Status = 1;
            Nullable = true;
            DataType = "";
        }
        /// <summary>
        /// Keys must match those in GetObjectData. Reads run in order, so a read that throws leaves
        /// that field and the later ones as a new Field has them.
        /// </summary>
        protected Field(SerializationInfo info, StreamingContext context) : this()
        {
            try
            {
                Name = info.GetString("Name");
                Desc = info.GetString("Desc");
                Type = info.GetString("Type");
                Default = info.GetString("Default");
                Sql = info.GetString("Sql");
                MappingRule = info.GetString("MappingRule");
                SqlFilter = info.GetString("SqlFilter");
                FieldSources = (FieldSourceCollection)info.GetValue("FieldSources", typeof(FieldSourceCollection));
                // Read as Int32 to match the int written by GetObjectData.
                Status = info.GetInt32("Status");
                Nullable = info.GetBoolean("Nullable");
                DataType = info.GetString("DataType");
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// FieldSources must be non-null, since GetType is called on it. It is stored as its
        /// runtime type for the cast used when loading.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Desc", Desc);
            info.AddValue("Type", Type);
            info.AddValue("Default", Default);
            info.AddValue("Sql", Sql);
            info.AddValue("MappingRule", MappingRule);
            info.AddValue("SqlFilter", SqlFilter);

            info.AddValue("FieldSources", FieldSources, FieldSources.GetType());
            info.AddValue("Status", Status);
            info.AddValue("Nullable", Nullable);
            info.AddValue("DataType", DataType);
        }
    }

    /// <summary>
    /// 字段详细数据源类
    /// </summary>
    [Serializable()]
    public class FieldSource
    {
        /// <summary>
        /// 源表
        /// </summary>
        public string SourceTable;

        /// <summary>
        /// 源字段
        /// </summary>
        public string SourceField;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FieldSource()
        {
            SourceTable = string.Empty;
            SourceField = string.Empty;
        }
    }
}
