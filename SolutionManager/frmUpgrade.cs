/*
 * Runs a migration solution against every source database in _DBInfos and shows each log entry as
 * a row of the list view. Migrate loads the solution file once. MigrateOne then handles each
 * database in three phases: all Check nodes, then creating the target database from a standard
 * backup or empty, then the remaining nodes in order. Run is the static executor for one node. It
 * recurses into module nodes, runs table objects as generated SQL and SQL actions directly, and
 * calls other actions by reflection. RunNode wraps Run to display the logs it adds. The public
 * fields must be set before the form is shown, because Shown starts Migrate.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Kingdee.OCM.Solution;

namespace SolutionManager
{
	/// <summary>
	/// 迁移：对每个源账套按方案执行，先执行检查节点，再建立目标账套，最后执行其他节点。每条日志显示为一行。
	/// </summary>
	public class frmUpgrade : Form
	{
		public class DataBaseInfo
		{
			public DatabaseType SrcDbType;

			public string SrcDBConnectionString;

			public string SrcDBName;
		}

		/// <summary>
		/// Migrate iterates only the values; the keys are not read here.
		/// </summary>
		public Dictionary<string, DataBaseInfo> _DBInfos = new Dictionary<string, DataBaseInfo>();

		public string _ServerName = string.Empty;

		/// <summary>
		/// 目标服务器连接串，以分号结尾，不带 initial catalog。
		/// </summary>
		public string _DBServer = string.Empty;

		public string _DBDataFilePath = string.Empty;

		public string _DBLogFilePath = string.Empty;

		/// <summary>
		/// 方案文件，相对于程序目录。方案、插件和 Log 目录都在程序目录（AppDomain.CurrentDomain.BaseDirectory）下。
		/// </summary>
		public string SolutionFile = string.Empty;

		/// <summary>
		/// 标准账套备份所在目录。
		/// </summary>
		public string SQLSrvPath = string.Empty;

		private ListView lvLog;
		private Label lblState;
		private Button btnClose;

		public frmUpgrade()
		{
			InitializeComponent();
		}

		private void frmUpgrade_Shown(object sender, EventArgs e)
		{
			// The migration runs synchronously on the UI thread as soon as the form appears.
			// ShowLog pumps messages so the list updates during the run.
			Migrate();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// 对每个源账套执行方案，返回是否全部完成。
		/// </summary>
		public bool Migrate()
		{
			// Close stays disabled for the whole run and is re-enabled below, even after an
			// exception.
			btnClose.Enabled = false;
			bool finished = true;
			try
			{
				// A solution file that fails to load is caught below and logged under
				// SolutionFile.
				Solution solution = LoadSolution(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SolutionFile));
				string logFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
				foreach (DataBaseInfo db in _DBInfos.Values)
				{
					// A failing database does not stop the others; it only marks the run as
					// unfinished.
					if (!MigrateOne(solution, db, logFolder))
						finished = false;
				}
			}
			catch (Exception ex)
			{
				ShowLog(ErrorLog(SolutionFile, ex.Message));
				finished = false;
			}
			lblState.Text = finished ? "迁移完成。" : "迁移未完成，请查看日志。";
			btnClose.Enabled = true;
			return finished;
		}

		private bool MigrateOne(Solution solution, DataBaseInfo db, string logFolder)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = db.SrcDBConnectionString;
			// The target name comes from the catalog in the source connection string, otherwise
			// from SrcDBName. The builder ignores key case, so "Initial Catalog" matches too.
			// _DBServer ends with ";", so dstConn reads like "...;initial catalog=<prefix>_AIS1;".
			string srcName = builder.ContainsKey("initial catalog") ? builder["initial catalog"].ToString() : db.SrcDBName;
			string dstName = solution.DataBasePref.ToString() + "_" + srcName;
			string dstConn = _DBServer + "initial catalog=" + dstName + ";";
			LogInfoCollection logs = new LogInfoCollection();

			lblState.Text = "正在检查源账套 " + db.SrcDBName + " ...";
			bool checkedOK = true;
			foreach (Node node in solution.Nodes)
			{
				// Every Check node runs even after one fails, so all check problems are logged. If
				// any check fails, no target is created.
				if (node.actionType == ActionType.Check && !RunNode(solution, node, db.SrcDBConnectionString, dstConn, logFolder, logs))
					checkedOK = false;
			}
			if (!checkedOK)
				return false;

			lblState.Text = "正在建立目标账套 " + dstName + " ...";
			try
			{
				// With a StandardDB entry the target is created from that backup under SQLSrvPath;
				// otherwise an empty database is made. Both calls connect through master because
				// the target does not exist yet.
				string backup = GetStandardBackup(solution);
				if (backup.Length > 0)
					OperateData.CreateK3DB(SQLSrvPath, backup, dstName, _DBDataFilePath, _DBLogFilePath, _DBServer + "initial catalog=master;");
				else
					OperateData.CreateDB(dstName, _DBDataFilePath, _DBLogFilePath, _DBServer + "initial catalog=master;");
			}
			catch (Exception ex)
			{
				LogInfo log = ErrorLog("建立目标账套 " + dstName, ex.Message);
				// Creation failure is recorded as STOP in the log, and this database goes no
				// further.
				log.FailStatus = OnFailStauts.STOP;
				ShowLog(log);
				return false;
			}

			lblState.Text = "正在迁移 " + db.SrcDBName + " ...";
			foreach (Node node in solution.Nodes)
			{
				// Non-check nodes run in solution order. The first one that reports stop ends this
				// database and leaves the target as far as it got.
				if (node.actionType != ActionType.Check && !RunNode(solution, node, db.SrcDBConnectionString, dstConn, logFolder, logs))
					return false;
			}
			return true;
		}

		/// <summary>
		/// 方案中名为 StandardDB 的数据库的 Desc 是标准账套备份文件名（不带 .bak）。
		/// </summary>
		private static string GetStandardBackup(Solution solution)
		{
			// The first StandardDB entry wins, and folder and extension are dropped: a Desc of
			// "C:\bak\Std.bak" gives "Std".
			foreach (DBInfo info in solution.Database)
			{
				if (info.Name == "StandardDB")
					return Path.GetFileNameWithoutExtension(info.Desc);
			}
			return string.Empty;
		}

		private void ShowLog(LogInfo log)
		{
			ListViewItem item = new ListViewItem(log.LogTime.ToString());
			// Any type other than ERROR or WARN is shown as 提示.
			item.SubItems.Add(log.Type == LogType.ERROR ? "错误" : log.Type == LogType.WARN ? "警告" : "提示");
			item.SubItems.Add(log.TableName);
			item.SubItems.Add(log.Description);
			item.SubItems.Add(log.LogFile);
			if (log.Type == LogType.ERROR)
				item.ForeColor = Color.Red;
			else if (log.Type == LogType.WARN)
				item.ForeColor = Color.Blue;
			lvLog.Items.Add(item);
			item.EnsureVisible();
			// DoEvents lets the list repaint while the long synchronous migration holds the UI
			// thread.
			Application.DoEvents();
		}

		private static LogInfo ErrorLog(string tableName, string message)
		{
			LogInfo log = new LogInfo();
			log.Type = LogType.ERROR;
			log.TableName = tableName;
			log.Description = message;
			return log;
		}

		#region 方案执行（设计器的“迁移”也用）
		public static XmlSerializer SolutionXmlSerializer()
		{
			// The extra types let the derived node and detail classes in a solution graph be read
			// and written. A new class that appears in solutions must be added here.
			return new XmlSerializer(typeof(Solution), new Type[] { typeof(ModuleNode), typeof(Kingdee.OCM.Solution.Action), typeof(BizObject), typeof(FolderNode), typeof(Table), typeof(Field), typeof(FieldSource), typeof(DBInfo), typeof(Variable), typeof(Macro) });
		}

		/// <summary>
		/// .xml 文件按 XML 读取，其他按二进制读取。
		/// </summary>
		public static Solution LoadSolution(string path)
		{
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				// The extension test ignores case, so ".XML" is also read as XML.
				if (string.Compare(Path.GetExtension(path), ".xml", true) == 0)
					return (Solution)SolutionXmlSerializer().Deserialize(fs);
				return (Solution)new BinaryFormatter().Deserialize(fs);
			}
		}

		/// <summary>
		/// 表对象的迁移 SQL：删除目标数据，再从加了前缀的源表插入目标表。
		/// </summary>
		public static string GetBizObjectSql(Solution solution, BizObject bo)
		{
			// Each source table is read as the TABLEPREF enum name plus its own name, aliased back
			// to the plain name. With prefix P and table t_Item this gives "Pt_Item t_Item", so
			// field SQL and TableRelation can use plain names.
			string prefix = ((Solution.TABLEPREF)solution.DataBasePref).ToString();
			StringBuilder sql = new StringBuilder();
			// The statements switched on here are switched off at the end in reverse order.
			if (bo.DisableTrigger != 0)
				sql.AppendLine("ALTER TABLE " + bo.TargetTable + " DISABLE TRIGGER ALL");
			if (bo.DelData != 0)
				sql.AppendLine("DELETE FROM " + bo.TargetTable + (bo.DelFilter.Trim().Length > 0 ? " WHERE " + bo.DelFilter : ""));
			if (bo.IDENTITY_INSERT != 0)
				sql.AppendLine("SET IDENTITY_INSERT " + bo.TargetTable + " ON");

			List<string> fields = new List<string>();
			List<string> values = new List<string>();
			foreach (Field f in bo.Fields)
			{
				// Skipped fields are left out of both lists, which keeps columns and values
				// aligned by position.
				if (f.Status == 0 || f.MappingRule == MappingRule.NoUsed.ToString())
					continue;
				fields.Add(f.Name);
				// A value is chosen in this order: the field's Sql, the first source as
				// table.field, the Default, and otherwise the column of the same name. For
				// example, FName with source t_Item.FName gives "t_Item.FName".
				if (f.Sql.Trim().Length > 0)
					values.Add(f.Sql);
				else if (f.FieldSources != null && f.FieldSources.Count > 0)
					values.Add(f.FieldSources[0].SourceTable + "." + f.FieldSources[0].SourceField);
				else if (f.Default.Trim().Length > 0)
					values.Add(f.Default);
				else
					values.Add(f.Name);
			}
			List<string> tables = new List<string>();
			foreach (Table t in bo.SourceTables)
				tables.Add(prefix + t.Name + " " + t.Name);
			sql.AppendLine("INSERT INTO " + bo.TargetTable + " (" + string.Join(", ", fields.ToArray()) + ")");
			// TableRelation is appended after the FROM list, so it carries join or WHERE text.
			// Several source tables are listed comma-separated.
			sql.AppendLine("SELECT " + string.Join(", ", values.ToArray()) + " FROM " + string.Join(", ", tables.ToArray()) + (bo.TableRelation.Trim().Length > 0 ? " " + bo.TableRelation : ""));

			if (bo.IDENTITY_INSERT != 0)
				sql.AppendLine("SET IDENTITY_INSERT " + bo.TargetTable + " OFF");
			if (bo.DisableTrigger != 0)
				sql.AppendLine("ALTER TABLE " + bo.TargetTable + " ENABLE TRIGGER ALL");
			return sql.ToString();
		}

		/// <summary>
		/// 执行一个节点（模块节点执行其下所有节点），日志加入 logs 并显示。返回 false 时迁移停止。
		/// </summary>
		private bool RunNode(Solution solution, Node node, string srcConn, string dstConn, string logFolder, LogInfoCollection logs)
		{
			// Only the logs added from this index onward are shown. logs keeps the earlier entries
			// for the whole database.
			int first = logs.Count;
			bool goOn = Run(solution, node, srcConn, dstConn, logFolder, logs);
			for (int i = first; i < logs.Count; i++)
				ShowLog(logs[i]);
			return goOn;
		}

		public static bool Run(Solution solution, Node node, string srcConn, string dstConn, string logFolder, LogInfoCollection logs)
		{
			ModuleNode module = node as ModuleNode;
			if (module != null)
			{
				// 检查模块执行完所有检查再报告是否停止，其他模块在第一个停止处结束。
				bool allGoOn = true;
				foreach (Node child in module.Nodes)
				{
					if (!Run(solution, child, srcConn, dstConn, logFolder, logs))
					{
						allGoOn = false;
						if (module.actionType != ActionType.Check)
							break;
					}
				}
				return allGoOn;
			}
			Kingdee.OCM.Solution.Action action = node as Kingdee.OCM.Solution.Action;
			BizObject bo = node as BizObject;
			// Disabled actions and table objects, and nodes of any other kind, count as success
			// without running.
			if ((action != null && !action.Status) || (bo != null && !bo.Status) || (action == null && bo == null))
				return true;
			try
			{
				if (bo != null)
				{
					// Table-object SQL runs on the target connection, so the prefixed source
					// tables are read there.
					OperateData.ExecuteSqlScript(dstConn, GetBizObjectSql(solution, bo));
					LogInfo done = new LogInfo();
					done.Type = LogType.RIGHT;
					done.TableName = bo.Name;
					done.Description = "迁移到 " + bo.TargetTable + " 完成";
					logs.Add(done);
					return true;
				}
				// Only ConnString exactly equal to "TargetDB" selects the target; any other value
				// runs on the source.
				string conn = action.ConnString == "TargetDB" ? dstConn : srcConn;
				if (string.Compare(action.Type, "SQL", true) == 0)
				{
					OperateData.ExecuteSqlScript(conn, action.SqlText);
					// A SQL action adds no log entry when it succeeds.
					return true;
				}
				Directory.CreateDirectory(logFolder);
				// Method holds "Namespace.Type.Method": "Plug.Check.Run" loads type Plug.Check and
				// calls Run. Without a dot, Substring(0, -1) throws, and the catch below logs
				// that.
				int dot = action.Method.LastIndexOf('.');
				Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, action.File));
				Type type = assembly.GetType(action.Method.Substring(0, dot), true);
				MethodInfo method = type.GetMethod(action.Method.Substring(dot + 1));
				object target = method.IsStatic ? null : Activator.CreateInstance(type);
				// The method gets the action's connection, the target connection and the log
				// folder. A return that is not a LogInfoCollection counts as no logs and success.
				LogInfoCollection result = method.Invoke(target, new object[] { conn, dstConn, logFolder }) as LogInfoCollection;
				bool goOn = true;
				if (result != null)
				{
					foreach (LogInfo log in result)
					{
						logs.Add(log);
						// Every returned log is kept, but any entry with STOP ends the migration.
						if (log.FailStatus == OnFailStauts.STOP)
							goOn = false;
					}
				}
				return goOn;
			}
			catch (Exception ex)
			{
				// Reflection wraps a thrown exception, so the inner one is unwrapped to log the
				// plugin's own message.
				if (ex is TargetInvocationException && ex.InnerException != null)
					ex = ex.InnerException;
				LogInfo log = ErrorLog(node.Name, ex.Message);
				log.FailStatus = node.FailStauts;
				logs.Add(log);
				// The node's own FailStauts decides whether an error stops the migration or is
				// only logged.
				return !(node.FailStauts == OnFailStauts.STOP);
			}
		}
		#endregion

		private void InitializeComponent()
		{
			this.lvLog = new ListView();
			this.lblState = new Label();
			this.btnClose = new Button();
			this.SuspendLayout();
			this.lvLog.Dock = DockStyle.Fill;
			this.lvLog.View = View.Details;
			this.lvLog.FullRowSelect = true;
			this.lvLog.GridLines = true;
			this.lvLog.Name = "lvLog";
			this.lvLog.Columns.Add("时间", 130);
			this.lvLog.Columns.Add("类型", 60);
			this.lvLog.Columns.Add("项目", 160);
			this.lvLog.Columns.Add("说明", 300);
			this.lvLog.Columns.Add("日志文件", 200);
			this.lblState.Dock = DockStyle.Top;
			this.lblState.Height = 24;
			this.lblState.TextAlign = ContentAlignment.MiddleLeft;
			this.lblState.Name = "lblState";
			this.btnClose.Dock = DockStyle.Bottom;
			this.btnClose.Text = "关闭(&C)";
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.ClientSize = new Size(860, 460);
			this.Controls.Add(this.lvLog);
			this.Controls.Add(this.lblState);
			this.Controls.Add(this.btnClose);
			this.Name = "frmUpgrade";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "数据迁移";
			this.Shown += new EventHandler(this.frmUpgrade_Shown);
			this.ResumeLayout(false);
		}
	}
}
