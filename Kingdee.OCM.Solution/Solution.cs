using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Kingdee.OCM.Solution
{
    /// <summary>
    /// Solution类
    /// </summary>
    [Serializable()]
    public class Solution : ISerializable
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string Name;

        /// <summary>
        /// 作者
        /// </summary>
        public string Creator;

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateDate;

        /// <summary>
        /// 版本
        /// </summary>
        public string Version;

        /// <summary>
        /// 升级模式
        /// </summary>
        public UpGradeMode Mode;

        /// <summary>
        /// 迁移工具索引
        /// </summary>
        public int ComIndex;

                /// <summary>
        /// 方案数据库类型
        /// </summary>
        public enum DBPREF { KISTOAIS = 0, T3TOAIS = 1, U8TOAIS=2 };
        /// <summary>
        /// This value is saved as the member name, not the number, so reordering or renumbering
        /// DBPREF keeps saved plans readable. Renaming a member does not.
        /// </summary>
        public DBPREF DataBasePref;

        /// <summary>
        /// 表前缀
        /// </summary>
        public enum TABLEPREF { KIS_ = 0, T3_ = 1, U8_ = 2 };

        /// <summary>
        /// 数据库集合
        /// </summary>
        public DBCollection Database = null;

        /// <summary>
        /// 变量集合
        /// </summary>
        public VarCollection Variables = null;

        /// <summary>
        /// 宏集合
        /// </summary>
        public MacCollection Macros = null;

        /// <summary>
        /// 节点(操作)集合
        /// </summary>
        public NodeCollection Nodes = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Solution()
        {
            Name = string.Empty;
            Creator = string.Empty;
            CreateDate = string.Empty;
            Version = string.Empty;
            Mode = UpGradeMode.SQL;
            // New plans start with ComIndex at -1. Loading replaces it with the saved value.
            ComIndex = -1;
            Database = new DBCollection();
            Variables = new VarCollection();
            Macros = new MacCollection();
            Nodes = new NodeCollection();
            DataBasePref = DBPREF.KISTOAIS;
        }

        /// <summary>
        /// Reads values by the keys GetObjectData writes. A read that throws leaves the remaining
        /// fields as a new plan has them.
        /// </summary>
        protected Solution(SerializationInfo info, StreamingContext context) : this()
        {
            try
            {
                Name = info.GetString("Name");
                Creator = info.GetString("Creator");
                CreateDate = info.GetString("CreateDate");
                Mode = (UpGradeMode)info.GetValue("Mode", typeof(UpGradeMode));
                Database = (DBCollection)info.GetValue("Database", typeof(DBCollection));
                Variables = (VarCollection)info.GetValue("Variables", typeof(VarCollection));
                Macros = (MacCollection)info.GetValue("Macros", typeof(MacCollection));
                Nodes = (NodeCollection)info.GetValue("Nodes", typeof(NodeCollection));
                Version = info.GetString("Version");
                ComIndex = info.GetInt32("ComIndex");
                // An empty saved name falls back to KISTOAIS. Any other name must match a DBPREF
                // member exactly, or Enum.Parse throws and the catch below runs.
                if (String.IsNullOrEmpty(info.GetString("DataBasePref")))
                {
                    DataBasePref = DBPREF.KISTOAIS;
                }
                else
                {
                    // For example, a saved "T3TOAIS" parses to DBPREF.T3TOAIS (1).
                    DataBasePref = (DBPREF)Enum.Parse(typeof(DBPREF), info.GetString("DataBasePref"));
                }
            }
            catch (Exception)
            {
                // This runs after any failed read. It replaces a Version already read whenever a
                // later read, such as ComIndex or DataBasePref, throws.
                Version = "1.0";
            }
        }
        /// <summary>
        /// Every collection must be non-null here, because GetType is called on each one. Key names
        /// must match the deserialization constructor.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this.Name);
            info.AddValue("Creator", this.Creator);
            info.AddValue("CreateDate", this.CreateDate);
            info.AddValue("Version", this.Version);
            info.AddValue("Mode", Mode, Mode.GetType());
            info.AddValue("Database", Database, Database.GetType());
            info.AddValue("Variables", Variables, Variables.GetType());
            info.AddValue("Macros", Macros, Macros.GetType());
            info.AddValue("Nodes", Nodes, Nodes.GetType());
            info.AddValue("ComIndex", ComIndex);
            // Written as a name string to pair with the Enum.Parse used when loading. An undefined
            // numeric value gives a null name, which loads back as KISTOAIS.
            info.AddValue("DataBasePref", Enum.GetName(typeof(DBPREF), DataBasePref));
        }
    }
}
