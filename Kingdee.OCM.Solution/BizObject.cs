using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 表操作对象类
    /// </summary>
    [Serializable()]
    public class BizObject : Node, ISerializable
    {
        /// <summary>
        /// 映射类型
        /// </summary>
        public string MappingType;

        /// <summary>
        /// 目标表
        /// </summary>
        public string TargetTable;

        /// <summary>
        /// 表关系
        /// </summary>
        public string TableRelation;

        /// <summary>
        /// 数据源表
        /// </summary>
        public SourceTableCollection SourceTables = null;

        /// <summary>
        /// 字段列表
        /// </summary>
        public FieldsCollection Fields = null;

        /// <summary>
        /// 是否可执行
        /// </summary>
        public Boolean Status;

        /// <summary>
        /// 是否需要删除数据
        /// </summary>
        public int DelData;

        /// <summary>
        /// 打开IDENTITY_INSERT开关
        /// </summary>
        public int IDENTITY_INSERT;

        /// <summary>
        /// 关闭触发器开关
        /// </summary>
        public int DisableTrigger;

        /// <summary>
        /// Sql1 == "DELETE From AA BB" 中的 BB
        /// </summary>
        public String DelFilter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BizObject()
        {
            Name = string.Empty;
            // Stored as text. "NoUnit" matches a TableMappingType member name, so the value can be
            // compared or parsed against that enum by name.
            MappingType = "NoUnit";
            TargetTable = string.Empty;
            TableRelation = string.Empty;
            nodeType = NodeType.Table;
            FailStauts = OnFailStauts.STOP;
            // Both collections start empty, not null, so GetObjectData can call GetType on them
            // for a new object that was never loaded.
            SourceTables = new SourceTableCollection();
            Fields = new FieldsCollection();
            Status = true;
            DelData = 0;
            IDENTITY_INSERT = 0;
            DisableTrigger = 0;
            DelFilter = string.Empty;
        }

        /// <summary>
        /// Reads each value by the key GetObjectData writes. Renaming a key on one side only breaks
        /// loading of saved plans. Reads run in order, so a read that throws leaves that field and
        /// every later one as a new BizObject has them.
        /// </summary>
        protected BizObject(SerializationInfo info, StreamingContext context) : this()
        {
            try
            {
                Name = info.GetString("Name");
                Index = info.GetInt32("Index");
                MappingType = info.GetString("MappingType");
                TargetTable = info.GetString("TargetTable");
                TableRelation = info.GetString("TableRelation");
                SourceTables = (SourceTableCollection)info.GetValue("SourceTables", typeof(SourceTableCollection));
                Fields = (FieldsCollection)info.GetValue("Fields", typeof(FieldsCollection));
                Status = info.GetBoolean("Status");
                DelData = info.GetInt16("DelData");
                nodeType = (NodeType)info.GetValue("nodeType", typeof(NodeType));
                // The key is spelled "FailStatus" while the field is FailStauts. Keep the key as
                // it is so saved plans still load.
                FailStauts = (OnFailStauts)info.GetValue("FailStatus", typeof(OnFailStauts));
                IDENTITY_INSERT = info.GetInt16("IDENTITY_INSERT");
                DisableTrigger = info.GetInt16("DisableTrigger");
                DelFilter = info.GetString("DelFilter");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keys written here must stay identical to those read by the deserialization constructor.
        /// SourceTables and Fields must be non-null, since GetType is called on them.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Index", Index);
            info.AddValue("MappingType", MappingType);
            info.AddValue("TargetTable", TargetTable);
            info.AddValue("TableRelation", TableRelation);

            // Passing the runtime type stores the collection as its concrete type, which is the
            // type the constructor casts to when loading.
            info.AddValue("SourceTables", SourceTables, SourceTables.GetType());
            info.AddValue("Fields", Fields, Fields.GetType());
            info.AddValue("Status", Status);
            info.AddValue("DelData", DelData);
            info.AddValue("nodeType", nodeType, nodeType.GetType());
            info.AddValue("FailStatus", FailStauts, FailStauts.GetType());
            info.AddValue("IDENTITY_INSERT", IDENTITY_INSERT);
            info.AddValue("DisableTrigger", DisableTrigger);
            info.AddValue("DelFilter", DelFilter);
            
        }
    }
}
