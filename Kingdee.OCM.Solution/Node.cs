using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using Kingdee.BOS.SystemFramework;

using OCMDBManager;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// 节点下的节点集合
    /// </summary>
    [Serializable]
    public class Node
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 结点类型
        /// </summary>
        public NodeType nodeType;

        /// <summary>
        /// 索引值
        /// </summary>
        public int Index;

        /// <summary>
        /// 执行状态
        /// </summary>
        public OnFailStauts FailStauts;

        /// <summary>
        /// 结点的执行状态
        /// </summary>
        public ActionType actionType;

        /// <summary>
        /// 结点
        /// </summary>
        public Node()
        {
            // Base defaults shared by every plan node. The deserialising constructors below call
            // this implicitly first, so any field they fail to read keeps these values. Plain nodes
            // default to SKIP on failure; BizObject overrides this with STOP for table steps.
            this.Name = string.Empty;
            this.Index = 0;
            this.actionType = ActionType.UpGrade;
            this.nodeType = NodeType.System;
            this.FailStauts = OnFailStauts.SKIP;
        }
    }

    /// <summary>
    /// 数据库信息
    /// </summary>
    [Serializable]
    public class DBInfo : System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 数据库说明
        /// </summary>
        public string Desc;

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string Connectionstring;

        /// <summary>
        /// 服务IP
        /// </summary>
        public string SrvName;

        /// <summary>
        /// 数据库类型
        /// </summary>
        public DatabaseType DBType;

        /// <summary>
        /// 数据库连接
        /// </summary>
        public DBInfo()
        {
            this.Name = string.Empty;
            this.Desc = string.Empty;
            this.Connectionstring = string.Empty;
            this.SrvName = string.Empty;

            // A new DBInfo assumes SQL Server until DBType is set.
            this.DBType = DatabaseType.SQLSERVER;
        }

        /// <summary>
        /// 获取序列化数据
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">上下文信息</param>
        protected DBInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this()
        {
            //info 指定存储的信息
            try
            {
                // Keys must match those written by GetObjectData. If a key is missing or a read
                // fails, the rest are skipped silently, and that field and every later one keep
                // the values of a new DBInfo.
                Name = info.GetString("Name");
                Desc = info.GetString("Desc");
                Connectionstring = info.GetString("Connectionstring");
                SrvName = info.GetString("SrvName");
                // DBType is written as the enum and read back as Int32.
                DBType = (DatabaseType)info.GetInt32("DBType");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取序列化数据
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">上下文信息</param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Name", this.Name);
            info.AddValue("Desc", this.Desc);
            info.AddValue("Connectionstring", this.Connectionstring);
            info.AddValue("SrvName", this.SrvName);
            info.AddValue("DBType", this.DBType);
        }
    }
    /// <summary>
    /// 变量
    /// </summary>
    [Serializable]
    public class Variable
    {
        /// <summary>
        /// 变量名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 变量说明
        /// </summary>
        public string Desc;

        /// <summary>
        /// 变量值
        /// </summary>
        public string Value;

        /// <summary>
        /// 变量
        /// </summary>
        public Variable()
        {
            this.Name = string.Empty;
            this.Desc = string.Empty;
            this.Value = string.Empty;
        }
    }
    /// <summary>
    /// 宏
    /// </summary>
    [Serializable]
    public class Macro
    {
        /// <summary>
        /// 宏名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 宏说明
        /// </summary>
        public string Desc;

        /// <summary>
        /// 宏值
        /// </summary>
        public string Value;

        /// <summary>
        /// 宏
        /// </summary>
        public Macro()
        {
            this.Name = string.Empty;
            this.Desc = string.Empty;
            this.Value = string.Empty;
        }
    }

    /// <summary>
    /// 目录结点
    /// </summary>
    [Serializable]
    public class FolderNode : Node
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public string Type;

        /// <summary>
        /// 文件数组
        /// </summary>
        public System.Collections.ArrayList File = null;

        /// <summary>
        /// 结点
        /// </summary>
        public FolderNode()
        {
            this.Name = string.Empty;
            this.Type = string.Empty;
            // Folder nodes start with an empty file list and stop on failure.
            this.File = new System.Collections.ArrayList();
            this.nodeType = NodeType.Folder;
            FailStauts = OnFailStauts.STOP;
        }
    }

    /// <summary>
    /// 模块结点
    /// </summary>
    [Serializable]
    public class ModuleNode : Node, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// 结点集合
        /// </summary>
        public NodeCollection Nodes = null;

        /// <summary>
        /// 结点
        /// </summary>
        public ModuleNode()
        {
            this.Name = string.Empty;
            this.nodeType = NodeType.System;
            FailStauts = OnFailStauts.STOP;
            // Module nodes are typed System and own their child nodes. Nodes is never null after
            // construction, which GetObjectData relies on through Nodes.GetType().
            this.Nodes = new NodeCollection();
            this.actionType = ActionType.UpGrade;
        }

        /// <summary>
        /// 获取序列化数据
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">上下文信息</param>
        protected ModuleNode(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this()
        {
            try
            {
                Name = info.GetString("Name");
                // Index is written and read as an int.
                Index = info.GetInt32("Index");
                this.nodeType = (NodeType)info.GetValue("nodeType", typeof(NodeType));
                this.Nodes = (NodeCollection)info.GetValue("Nodes", typeof(NodeCollection));
                // The key is "FailStatus" while the field is FailStauts. Both methods must keep
                // the same key, or saved plans lose this value.
                this.FailStauts = (OnFailStauts)info.GetValue("FailStatus", typeof(OnFailStauts));
                this.actionType = (ActionType)info.GetValue("actionType", typeof(ActionType));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取序列化数据
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">上下文信息</param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Name", this.Name);
            info.AddValue("Index", this.Index);
            info.AddValue("nodeType", this.nodeType, this.nodeType.GetType());
            info.AddValue("Nodes", this.Nodes, this.Nodes.GetType());
            info.AddValue("FailStatus", this.FailStauts, this.FailStauts.GetType());
            info.AddValue("actionType", this.actionType, this.actionType.GetType());
        }
    }

    /// <summary>
    /// SQL结点
    /// </summary>
    [Serializable]
    public class Action : Node, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// 存储形式
        /// </summary>
        public string Type;

        /// <summary>
        /// 存储文件
        /// </summary>
        public string File;

        /// <summary>
        /// 存储过程
        /// </summary>
        public string Method;

        /// <summary>
        /// 执行SQL文本
        /// </summary>
        public string SqlText;

        /// <summary>
        /// 执行状态
        /// </summary>
        public bool Status;

        /// <summary>
        /// 数据库连接
        /// </summary>
        public string ConnString;

        /// <summary>
        /// 结点
        /// </summary>
        public Action()
        {
            this.Name = string.Empty;
            this.Type = string.Empty;
            this.File = string.Empty;
            this.SqlText = string.Empty;
            this.Method = string.Empty;

            this.nodeType = NodeType.Action;
            // Actions stop on failure and start with Status true.
            this.FailStauts = OnFailStauts.STOP;
            this.ConnString = string.Empty;
            this.Status = true;
        }

        /// <summary>
        /// 获取序列化数据
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">上下文信息</param>
        protected Action(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this()
        {
            // Action does not serialise actionType. After reading, it is always UpGrade, the value
            // set by the Node() constructor. A key that can't be read leaves that field and the
            // later ones as a new Action has them.

            try
            {
                Type = info.GetString("Type");
                File = info.GetString("File");
                Method = info.GetString("Method");
                Name = info.GetString("Name");
                SqlText = info.GetString("SqlText");
                Index = info.GetInt32("Index");
                this.nodeType = (NodeType)info.GetValue("nodeType", typeof(NodeType));
                this.FailStauts = (OnFailStauts)info.GetValue("FailStatus", typeof(OnFailStauts));
                this.Status = info.GetBoolean("Status");
                this.ConnString = info.GetString("ConnString");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取序列化数据
        /// </summary>
        /// <param name="info">序列化信息</param>
        /// <param name="context">上下文信息</param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Every key written here must match a key read in the constructor above. Adding a
            // field means changing both methods.
            info.AddValue("Name", this.Name);
            info.AddValue("Index", this.Index);
            info.AddValue("Type", this.Type);
            info.AddValue("Method", this.Method);
            info.AddValue("File", this.File);
            info.AddValue("SqlText", this.SqlText);
            info.AddValue("nodeType", this.nodeType, this.nodeType.GetType());
            info.AddValue("FailStatus", this.FailStauts, this.FailStauts.GetType());
            info.AddValue("Status", this.Status);
            info.AddValue("ConnString", this.ConnString);
        }
    }
}
