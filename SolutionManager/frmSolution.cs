/*
 * Edits one Solution in three tabs: general data and the source, target and standard databases; a
 * list of variables; and a tree of task nodes, actions and table objects beside a tree of
 * source-database tables. NewSolution, OpenFrom and menuSoluClose replace m_solution and then call
 * ShowSolution, which refills every page under m_loading so that filling the controls is not read
 * back as an edit. Each user edit writes straight into the model and calls Changed, which sets
 * m_changed and updates the title. AskSave consults m_changed before new, open, close and exit.
 * Checking a source table adds it to the selected table object's SourceTables, and m_draw draws
 * the mapping line. Migration either writes the text from GetSql to a file or passes each node to
 * frmUpgrade.Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;
using OCMDBManager;
using Action = Kingdee.OCM.Solution.Action;

[assembly: InternalsVisibleTo("Tests")]

namespace SolutionManager
{
	/// <summary>
	/// 方案设计器：常规、变量、方案三页编辑一个 Solution，文件菜单按二进制或 XML 读写，工具菜单生成 SQL 或直接迁移。
	/// </summary>
	public partial class frmSolution
	{
		#region 控件
		/// <summary>
		/// Owns the main menu and the three image lists, which are created with this.components;
		/// Dispose releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnDescript, btnStanded, btnSource;
		private System.Windows.Forms.CheckBox cboTarget, cboStand, cboSource;
		private System.Windows.Forms.ComboBox comboDBPref;
		private System.Windows.Forms.ContextMenu dropDownMenu, treeMenu, varMenu, menuLogInfo;
		private System.Windows.Forms.GroupBox grpUP, grpDB, grpGeneral, grpLine, grpSourceDB, grpObject;
		private System.Windows.Forms.ImageList imgToorBar, imgLog, imgTree;
		private System.Windows.Forms.Label label6, label4, label9, label8, label7, label5, label1, label3, label2, lalName;
		private System.Windows.Forms.ListView lstLogInfo, lstVar;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuDropNewNode, menuDropNewAct, menuDropNewObj, menuDropNewFld, menuSolu, menuSoluNew, menuSoluLoad, menuLoadXML, menuSoluSave, menuSoluSaveAs, menuSaveAsXml, menuSoluClose, menuItem8, menuSoluImport, menuSoluExport, menuItem3, menuSoluExit, mnuEdit, mnuEditSrcTable, mnuEditSynField, menuItem5, mnuEditUp, mnuEditDown, menuTool, menuToolSql, menuToolUp, menuToolMapping, menuView, menuViewTool, menuViewSta, menuViewLog, menuItem13, menuViewRef, menuOpt, menuOptRun, menuOptMake, menuHelp, menuHelpCont, menuItem17, menuHelpAbout, menuItem4, popmNew, menuNewNode, menuNewAction, menuNewObj, popmEdit, popmDel, popmReName, menuItem10, popmUp, popmDown, popmPosition, popmUsed, menuItem1, popmSql, popmUpdate, menuItem2, popmProp, menuVarAdd, menuVarEdit, menuVarDel, menuLogClear, menuLogExport;
		private System.Windows.Forms.OpenFileDialog openFileDlg, openFileDialog;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox picDest, picStand, picSrc, picRight, picLeft;
		private System.Windows.Forms.RadioButton radSql, radUp;
		private System.Windows.Forms.SaveFileDialog saveFileDlg;
		private System.Windows.Forms.Splitter splLogInfo, splSourceDB, splTarget;
		private System.Windows.Forms.StatusBar stbMain;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1, statusBarPanel2, statusBarPanel3, statusBarPanel4;
		private System.Windows.Forms.TabControl tabSolution;
		private System.Windows.Forms.TabPage pagGeneral, pagVar, pagSolution;
		private System.Windows.Forms.TextBox txtTargetDb, txtStandardDb, txtSourceDB, txtVer, txtSolution, txtCreator, txtCreateDate;
		private System.Windows.Forms.ToolBar tbrMain;
		private System.Windows.Forms.ToolBarButton tbrNew, tbrOpen, tbrSave, tbrClose, toolBarButton1, tbrUp, tbrDown, tbrRun, toolBarButton7, tbrExit;
		private System.Windows.Forms.TreeView treeSourceDB, treeObjectTab;
		#endregion

		/// <summary>
		/// Base text for the title bar. The designer assigns it before the constructor body runs,
		/// which works because field initializers run first. ShowTitle appends the solution name
		/// and a trailing " *".
		/// </summary>
		private string m_title = "方案设计器";
		/// <summary>
		/// Null means no solution is open. ShowSolution then blanks the pages and disables the
		/// panel, the save, close and import items, and the toolbar buttons.
		/// </summary>
		private Solution m_solution = null;
		/// <summary>
		/// 当前方案文件，.xml 按 XML 保存，其他按二进制保存。
		/// </summary>
		private string m_path = string.Empty;
		/// <summary>
		/// Set only by Changed. Cleared by NewSolution, OpenFrom and a successful SaveTo. AskSave
		/// prompts only while it is true.
		/// </summary>
		private bool m_changed = false;
		/// <summary>
		/// 界面按方案赋值时不回写方案。
		/// </summary>
		private bool m_loading = false;
		/// <summary>
		/// 按选中的表对象勾选源表时只画线，不改方案。
		/// </summary>
		private bool m_showing = false;
		/// <summary>
		/// 源数据库树所列的连接串。
		/// </summary>
		private string m_srcLoaded = null;
		/// <summary>
		/// The constructor gives it the source tree and the line group box with its label and
		/// pictures. ShowObject clears its lines, treeSourceDB_AfterCheck adds one per table
		/// through SrcNode and SetLine, and grpLine_Paint redraws from its PicList.
		/// </summary>
		private DrawObjLine m_draw = new DrawObjLine();

		/// <summary>
		/// 各类对象在属性对话框中修改的字段，“字段名:标签”。
		/// </summary>
		private static readonly Dictionary<Type, string[]> m_props = new Dictionary<Type, string[]>
		{
			{ typeof(ModuleNode), new string[] { "Name:名称", "actionType:动作类型", "FailStauts:失败处理" } },
			{ typeof(Action), new string[] { "Name:名称", "Type:类型(DLL/SQL)", "File:文件", "Method:方法", "SqlText:SQL文本", "ConnString:数据库(SourceDB/TargetDB)", "actionType:动作类型", "FailStauts:失败处理" } },
			{ typeof(BizObject), new string[] { "Name:名称", "TargetTable:目标表", "TableRelation:表关系", "MappingType:映射类型", "DelData:删除数据(0/1)", "DelFilter:删除条件", "IDENTITY_INSERT:标识插入(0/1)", "DisableTrigger:关闭触发器(0/1)", "FailStauts:失败处理" } },
			{ typeof(Variable), new string[] { "Name:名称", "Desc:说明", "Value:值" } },
		};

		public frmSolution()
		{
			// Must come first, because every following line uses controls that InitializeComponent
			// creates.
			InitializeComponent();
			this.treeObjectTab.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeObjectTab_AfterLabelEdit);
			// Collapse reuses the expand handler. That handler chooses the icon from IsExpanded,
			// so one handler serves both directions.
			this.treeObjectTab.AfterCollapse += new TreeViewEventHandler(this.treeObjectTab_AfterExpand);
			// Column order is time, type, item, description, with the description 400 wide and the
			// rest 120. ShowLog adds sub-items in this order, and ExportLog copies these headers
			// as table columns.
			foreach (string col in new string[] { "时间", "类型", "项目", "说明" })
				this.lstLogInfo.Columns.Add(col, col == "说明" ? 400 : 120);
			foreach (string col in new string[] { "名称", "说明", "值" })
				this.lstVar.Columns.Add(col, 200);
			// The log pane starts hidden. The first ShowLog call makes it visible again.
			ShowLogList(false);
			m_draw.ObjTree = this.treeSourceDB;
			m_draw.GrpLine = this.grpLine;
			m_draw.OriginLabel = this.lalName;
			m_draw.OriginPicLeft = this.picLeft;
			m_draw.OriginPicRight = this.picRight;
			m_draw.ColorBacK = this.grpLine.BackColor;
			// Both lists are created before ClearLine. grpLine_Paint iterates PicList, so PicList
			// must never be null.
			m_draw.PicList = new ArrayList();
			m_draw.LabelList = new ArrayList();
			m_draw.ClearLine();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Internal, so it can be reached from the Tests assembly through the InternalsVisibleTo
		/// attribute at the top of the file.
		/// </summary>
		internal Solution Solution
		{
			get { return m_solution; }
		}

		#region 文件
		private void frmSolution_Load(object sender, EventArgs e)
		{
			// Creates a blank solution only when none was opened before the form was shown, for
			// example through OpenFrom.
			if (m_solution == null)
				NewSolution();
		}

		private void frmSolution_Closing(object sender, CancelEventArgs e)
		{
			// Cancels the close when the user picks Cancel or when the save they asked for fails.
			e.Cancel = !AskSave();
		}

		private void menuSoluNew_Click(object sender, EventArgs e)
		{
			if (AskSave())
				NewSolution();
		}

		private void menuSoluLoad_Click(object sender, EventArgs e)
		{
			// Both open commands share Open and differ only in the filter. The format is decided
			// by frmUpgrade.LoadSolution, not by the filter.
			Open("方案文件(*.sol)|*.sol|所有文件(*.*)|*.*");
		}

		private void menuLoadXML_Click(object sender, EventArgs e)
		{
			Open("XML方案文件(*.xml)|*.xml");
		}

		private void menuSoluSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void menuSoluSaveAs_Click(object sender, EventArgs e)
		{
			SaveAs(false);
		}

		/// <summary>
		/// 另存为XML
		/// </summary>
		private void menuItem5_Click(object sender, EventArgs e)
		{
			SaveAs(true);
		}

		private void menuSoluClose_Click(object sender, EventArgs e)
		{
			// Closing drops the model. ShowSolution with a null solution then clears the fields
			// and disables editing.
			if (!AskSave())
				return;
			m_solution = null;
			m_path = string.Empty;
			ShowSolution();
		}

		private void menuSoluImport_Click(object sender, EventArgs e)
		{
			// No save prompt here, because importing merges into the open solution instead of
			// replacing it.
			string path = PickFile("方案文件(*.sol;*.xml)|*.sol;*.xml|所有文件(*.*)|*.*");
			if (path != null)
				Import(path);
		}

		private void menuSoluExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		internal void NewSolution()
		{
			m_solution = new Solution();
			// Defaults for a fresh solution. m_changed stays false, so an untouched new solution
			// closes without a prompt.
			m_solution.Name = "新方案";
			m_solution.Creator = Environment.UserName;
			m_solution.CreateDate = DateTime.Now.ToString("yyyy-MM-dd");
			m_solution.Version = "1.0";
			m_path = string.Empty;
			m_changed = false;
			// Db calls inside ShowSolution add the three DBInfo entries to the new solution
			// without marking it changed.
			ShowSolution();
		}

		/// <summary>
		/// 方案已修改时询问是否保存，返回 false 表示取消。
		/// </summary>
		private bool AskSave()
		{
			// Returns true for "go ahead" and false for "abort".
			if (m_solution == null || !m_changed)
				return true;
			DialogResult r = MessageBox.Show(this, "方案已修改，是否保存？", "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (r == DialogResult.Cancel)
				return false;
			// Yes saves, and a cancelled Save As dialog or a failed write returns false, which
			// aborts the caller. No discards the edits and returns true.
			return r == DialogResult.No || Save();
		}

		private void Open(string filter)
		{
			// Asks before showing the file dialog, so unsaved edits are handled before anything is
			// replaced.
			if (!AskSave())
				return;
			string path = PickFile(filter);
			if (path == null)
				return;
			try
			{
				// If loading throws, m_solution is never reassigned, so the current solution stays
				// open.
				OpenFrom(path);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "打开方案失败：" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private string PickFile(string filter)
		{
			// Clears the file name so a previous choice is not preselected. The caller receives
			// null on cancel.
			openFileDlg.Filter = filter;
			openFileDlg.FileName = string.Empty;
			return openFileDlg.ShowDialog(this) == DialogResult.OK ? openFileDlg.FileName : null;
		}

		internal void OpenFrom(string path)
		{
			// Throws on a bad file. Open catches and reports the error; callers outside the form
			// must handle it themselves.
			m_solution = frmUpgrade.LoadSolution(path);
			m_path = path;
			m_changed = false;
			ShowSolution();
		}

		internal void Import(string path)
		{
			// Only the loaded file's top-level nodes are appended to the current root. Its
			// variables and databases are ignored.
			foreach (Node node in frmUpgrade.LoadSolution(path).Nodes)
				m_solution.Nodes.Add(node);
			Changed();
			FillTree();
		}

		private bool Save()
		{
			// A solution with no file yet goes through Save As in the binary format. Once a path
			// is set, SaveTo picks the format from that path's extension, so a .xml path is saved
			// as XML again.
			if (m_path.Length == 0)
				return SaveAs(false);
			return Write(m_path);
		}

		private bool SaveAs(bool xml)
		{
			saveFileDlg.Filter = xml ? "XML方案文件(*.xml)|*.xml" : "方案文件(*.sol)|*.sol";
			saveFileDlg.FileName = m_solution.Name;
			// Thanks to the short-circuit &&, nothing is written unless the dialog returns OK.
			return saveFileDlg.ShowDialog(this) == DialogResult.OK && Write(saveFileDlg.FileName);
		}

		/// <summary>
		/// Turns exceptions into false, so AskSave can abort the operation that asked for the save.
		/// </summary>
		private bool Write(string path)
		{
			try
			{
				SaveTo(path);
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "保存方案失败：" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// .xml 按 XML 保存，其他按二进制保存。
		/// </summary>
		internal void SaveTo(string path)
		{
			// FileMode.Create truncates an existing file. m_path and m_changed change only after
			// serialization returns.
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				// The extension test ignores case, so "a.XML" is saved as XML.
				if (string.Compare(Path.GetExtension(path), ".xml", true) == 0)
					frmUpgrade.SolutionXmlSerializer().Serialize(fs, m_solution);
				else
					new BinaryFormatter().Serialize(fs, m_solution);
			}
			m_path = path;
			m_changed = false;
			ShowTitle();
		}

		private void Changed()
		{
			m_changed = true;
			ShowTitle();
		}

		private void ShowTitle()
		{
			// Example: a modified solution named 新方案 shows "方案设计器 - 新方案 *", and with no solution
			// only 方案设计器.
			this.Text = m_solution == null ? m_title : m_title + " - " + m_solution.Name + (m_changed ? " *" : "");
			statusBarPanel1.Text = m_path;
			statusBarPanel4.Text = m_changed ? "已修改" : "";
		}

		/// <summary>
		/// 按方案填写三页；没有方案时清空并停用。
		/// </summary>
		private void ShowSolution()
		{
			bool has = m_solution != null;
			// Blocks ReadGeneral while the boxes are filled. Without it, the first TextChanged
			// would write the other, not yet filled boxes back into the model.
			m_loading = true;
			txtSolution.Text = has ? m_solution.Name : "";
			txtCreator.Text = has ? m_solution.Creator : "";
			txtCreateDate.Text = has ? m_solution.CreateDate : "";
			txtVer.Text = has ? m_solution.Version : "";
			// The enum value is used directly as the combo index, so the enum order and the item
			// order must agree. -1 clears the selection.
			comboDBPref.SelectedIndex = has ? (int)m_solution.DataBasePref : -1;
			txtSourceDB.Text = has ? Db("SourceDB").Connectionstring : "";
			txtTargetDb.Text = has ? Db("TargetDB").Connectionstring : "";
			// The standard box shows Desc, which ReadGeneral sets to the backup file name rather
			// than to a connection string.
			txtStandardDb.Text = has ? Db("StandardDB").Desc : "";
			m_loading = false;
			// Editing is allowed only with an open solution in make mode.
			panel1.Enabled = has && menuOptMake.Checked;
			foreach (MenuItem item in new MenuItem[] { menuSoluSave, menuSoluSaveAs, menuSaveAsXml, menuSoluClose, menuSoluImport, mnuEdit, menuTool })
				item.Enabled = has;
			foreach (ToolBarButton button in new ToolBarButton[] { tbrSave, tbrClose, tbrUp, tbrDown, tbrRun })
				button.Enabled = has;
			FillVars();
			FillTree();
			// Resetting m_srcLoaded together with the tree makes ShowObject reload the source
			// tables for this solution.
			m_srcLoaded = null;
			treeSourceDB.Nodes.Clear();
			ShowObject(null);
			ShowTitle();
		}
		#endregion

		#region 常规
		private void txtSolution_TextChanged(object sender, EventArgs e)
		{
			ReadGeneral();
		}

		private void txtCreator_TextChanged(object sender, EventArgs e)
		{
			ReadGeneral();
		}

		private void txtCreateDate_TextChanged(object sender, EventArgs e)
		{
			ReadGeneral();
		}

		private void comboDBPref_SelectedIndexChanged(object sender, EventArgs e)
		{
			ReadGeneral();
		}

		private void txtSourceDB_TextChanged(object sender, EventArgs e)
		{
			ReadGeneral();
		}

		private void txtTargetDb_TextChanged(object sender, EventArgs e)
		{
			ReadGeneral();
		}

		private void txtStandardDb_TextChanged(object sender, EventArgs e)
		{
			ReadGeneral();
		}

		private void btnSource_Click(object sender, EventArgs e)
		{
			PickDB(txtSourceDB, "选择源数据库");
		}

		private void picSrc_DoubleClick(object sender, EventArgs e)
		{
			PickDB(txtSourceDB, "选择源数据库");
		}

		private void btnDescript_Click(object sender, EventArgs e)
		{
			PickDB(txtTargetDb, "选择目标数据库");
		}

		private void picDest_DoubleClick(object sender, EventArgs e)
		{
			PickDB(txtTargetDb, "选择目标数据库");
		}

		private void btnStanded_Click(object sender, EventArgs e)
		{
			PickStandard();
		}

		private void picStand_DoubleClick(object sender, EventArgs e)
		{
			PickStandard();
		}

		private void PickDB(TextBox box, string title)
		{
			using (frmSelDB dlg = new frmSelDB())
			{
				dlg.Text = title;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					box.Text = dlg.CnnString;
			}
		}

		private void PickStandard()
		{
			openFileDialog.Filter = "标准库备份文件(*.bak)|*.bak|所有文件(*.*)|*.*";
			openFileDialog.FileName = txtStandardDb.Text;
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				txtStandardDb.Text = Path.GetFileName(openFileDialog.FileName);
		}

		/// <summary>
		/// 常规页写回方案。源、目标库的文本是连接串；标准库的文本是备份文件名，它的连接串指向目标服务器上的同名库。
		/// </summary>
		private void ReadGeneral()
		{
			// Skips writes caused by ShowSolution filling the boxes and writes made when no
			// solution is open.
			if (m_loading || m_solution == null)
				return;
			// Every general field is rewritten on each keystroke. Version is not read back,
			// because txtVer is disabled.
			m_solution.Name = txtSolution.Text;
			m_solution.Creator = txtCreator.Text;
			m_solution.CreateDate = txtCreateDate.Text;
			// An empty selection keeps the previous prefix.
			if (comboDBPref.SelectedIndex >= 0)
				m_solution.DataBasePref = (Solution.DBPREF)comboDBPref.SelectedIndex;
			SetDB(Db("SourceDB"), txtSourceDB.Text, null);
			// The target must be set before the standard database, whose connection string is
			// built from the target's.
			DBInfo target = SetDB(Db("TargetDB"), txtTargetDb.Text, null);
			// Example: target "Data Source=srv;Initial Catalog=T" with standard file STD.bak gives
			// catalog STD. The standard database gets the same data source with the catalog set to
			// STD.
			DBInfo standard = SetDB(Db("StandardDB"), target.Connectionstring, Path.GetFileNameWithoutExtension(txtStandardDb.Text));
			// Overwrites the Desc that SetDB derived, so it holds the file name "STD.bak" and
			// ShowSolution can show it again.
			standard.Desc = txtStandardDb.Text;
			Changed();
		}

		/// <summary>
		/// 按连接串填写服务器和数据库名；catalog 不为 null 时换掉连接串中的数据库。
		/// </summary>
		private static DBInfo SetDB(DBInfo db, string conn, string catalog)
		{
			// A generic builder: keys match without regard to case, and synonyms such as "Server"
			// are not mapped to "data source".
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			try
			{
				// A half-typed string throws ArgumentException. The builder then stays empty, so
				// SrvName and Desc become "" while the raw text is still stored.
				builder.ConnectionString = conn;
			}
			catch (ArgumentException)
			{
				// 正在输入的连接串
			}
			// The catalog is replaced only when something was parsed. An empty target therefore
			// yields an empty standard connection string.
			if (catalog != null && builder.Count > 0)
				builder["initial catalog"] = catalog;
			// Three cases: a null catalog keeps conn verbatim (source and target), an empty
			// catalog (no standard file) gives "", and otherwise the rebuilt string is used.
			db.Connectionstring = catalog != null ? (catalog.Length > 0 ? builder.ConnectionString : "") : conn;
			db.SrvName = builder.ContainsKey("data source") ? builder["data source"].ToString() : "";
			db.Desc = builder.ContainsKey("initial catalog") ? builder["initial catalog"].ToString() : "";
			return db;
		}

		/// <summary>
		/// 方案中指定名称的数据库，没有时加入。
		/// </summary>
		private DBInfo Db(string name)
		{
			// Linear search by Name. A missing entry is created and appended, so even reading a
			// database can grow the Database list by up to three entries.
			foreach (DBInfo info in m_solution.Database)
			{
				if (info.Name == name)
					return info;
			}
			DBInfo db = new DBInfo();
			db.Name = name;
			m_solution.Database.Add(db);
			return db;
		}
		#endregion

		#region 变量
		private void lstVar_MouseUp(object sender, MouseEventArgs e)
		{
			// Right-click only. The menu is shown at the cursor within the list.
			if (e.Button == MouseButtons.Right)
				varMenu.Show(lstVar, new Point(e.X, e.Y));
		}

		private void menuVarAdd_Click(object sender, EventArgs e)
		{
			Variable var = new Variable();
			// The variable is added only after the dialog succeeds. EditFields has already called
			// Changed.
			if (EditFields(var, "新增变量"))
			{
				m_solution.Variables.Add(var);
				FillVars();
			}
		}

		private void menuVarEdit_Click(object sender, EventArgs e)
		{
			// Double-clicking the list is also wired here. The item's Tag holds the Variable
			// itself, so the edit reaches the model directly.
			if (lstVar.SelectedItems.Count > 0 && EditFields(lstVar.SelectedItems[0].Tag, "修改变量"))
				FillVars();
		}

		private void menuVarDel_Click(object sender, EventArgs e)
		{
			if (lstVar.SelectedItems.Count == 0 || !Confirm("确定删除变量 " + lstVar.SelectedItems[0].Text + " 吗？"))
				return;
			// Removes the Variable by reference through the Tag, not by name, so variables with
			// the same name are not confused.
			m_solution.Variables.Remove((Variable)lstVar.SelectedItems[0].Tag);
			Changed();
			FillVars();
		}

		private void FillVars()
		{
			lstVar.Items.Clear();
			if (m_solution == null)
				return;
			foreach (Variable var in m_solution.Variables)
			{
				ListViewItem item = lstVar.Items.Add(var.Name);
				item.SubItems.Add(var.Desc);
				item.SubItems.Add(var.Value);
				// The Tag links each row to its model object for edit and delete.
				item.Tag = var;
			}
		}

		private bool Confirm(string text)
		{
			return MessageBox.Show(this, text, "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		/// <summary>
		/// 在 frmFields 中修改对象的字段，返回是否已改。
		/// </summary>
		private bool EditFields(object obj, string title)
		{
			// The key is the exact runtime type, so only the four listed types can be edited, and
			// a subclass would not match.
			string[] props = m_props[obj.GetType()];
			string[] labels = new string[props.Length];
			string[] values = new string[props.Length];
			for (int i = 0; i < props.Length; i++)
			{
				// "Name:名称" splits into the field name "Name" and the label "名称".
				string[] p = props[i].Split(':');
				labels[i] = p[1];
				// GetField finds public fields only, so each listed name must be a field, not a
				// property. A null value is shown as "".
				values[i] = Convert.ToString(obj.GetType().GetField(p[0]).GetValue(obj));
			}
			using (frmFields dlg = new frmFields(title, labels, values))
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return false;
				try
				{
					// Either every value is applied or none is. A bad value is reported and the
					// object keeps its old state.
					SetFields(obj, props, dlg.Values);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "输入的值不正确：" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			// Marked as changed only after the new values are applied.
			Changed();
			return true;
		}

		private static void SetFields(object obj, string[] props, string[] values)
		{
			// Two passes: all values are converted first, then assigned. Example: "x" for an int
			// field such as DelData throws before Name is touched.
			FieldInfo[] fields = new FieldInfo[props.Length];
			object[] converted = new object[props.Length];
			for (int i = 0; i < props.Length; i++)
			{
				fields[i] = obj.GetType().GetField(props[i].Split(':')[0]);
				Type t = fields[i].FieldType;
				// Enums accept names or numbers without regard to case. Other types use
				// ChangeType, so "1" becomes 1 for an int field.
				converted[i] = t.IsEnum ? Enum.Parse(t, values[i], true) : Convert.ChangeType(values[i], t);
			}
			for (int i = 0; i < props.Length; i++)
				fields[i].SetValue(obj, converted[i]);
		}
		#endregion

		#region 方案树
		private void menuNewNode_Click(object sender, EventArgs e)
		{
			NewNode(new ModuleNode(), "新任务节点");
		}

		private void menuNewAction_Click(object sender, EventArgs e)
		{
			Action action = new Action();
			// These defaults match GetSql's type test and the database names that Db uses.
			action.Type = "SQL";
			action.ConnString = "TargetDB";
			NewNode(action, "新动作");
		}

		private void menuNewObj_Click(object sender, EventArgs e)
		{
			NewNode(new BizObject(), "新表对象");
		}

		private void menuDropNewNode_Click(object sender, EventArgs e)
		{
			// The toolbar drop-down items reuse the tree menu's handlers.
			menuNewNode_Click(sender, e);
		}

		private void menuDropNewAct_Click(object sender, EventArgs e)
		{
			menuNewAction_Click(sender, e);
		}

		private void menuDropNewObj_Click(object sender, EventArgs e)
		{
			menuNewObj_Click(sender, e);
		}

		private void popmNew_Click(object sender, EventArgs e)
		{
			// Clicking the 新增 parent only refreshes the enable states. Its sub-items do the work.
			treeMenu_Popup(sender, e);
		}

		private void treeMenu_Popup(object sender, EventArgs e)
		{
			Node node = SelectedNode();
			// Runs before the menu opens. Without a selected node, only 新增 remains enabled.
			foreach (MenuItem item in new MenuItem[] { popmEdit, popmDel, popmReName, popmUp, popmDown, popmPosition, popmProp })
				item.Enabled = node != null;
			// Only actions and table objects carry a Status. Used reports other nodes as used.
			popmUsed.Enabled = node is Action || node is BizObject;
			popmUsed.Checked = node != null && Used(node);
		}

		private void popmEdit_Click(object sender, EventArgs e)
		{
			EditNode();
		}

		private void popmProp_Click(object sender, EventArgs e)
		{
			EditNode();
		}

		private void treeObjectTab_DoubleClick(object sender, EventArgs e)
		{
			EditNode();
		}

		private void popmDel_Click(object sender, EventArgs e)
		{
			// Asks with the node's name. Deleting a task node takes its whole subtree with it.
			if (SelectedNode() != null && Confirm("确定删除 " + SelectedNode().Name + " 吗？"))
				DeleteSelected();
		}

		private void popmReName_Click(object sender, EventArgs e)
		{
			// Works because LabelEdit is on. treeObjectTab_AfterLabelEdit commits the new name.
			if (treeObjectTab.SelectedNode != null)
				treeObjectTab.SelectedNode.BeginEdit();
		}

		private void treeObjectTab_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// The label is null when the text was left unchanged or editing was cancelled. Blank
			// names are refused and the old text comes back.
			if (e.Label == null || e.Label.Trim().Length == 0)
			{
				e.CancelEdit = true;
				return;
			}
			((Node)e.Node.Tag).Name = e.Label.Trim();
			// Only the name changes, so the tree is not rebuilt.
			Changed();
		}

		private void popmUp_Click(object sender, EventArgs e)
		{
			MoveSelected(-1);
		}

		private void popmDown_Click(object sender, EventArgs e)
		{
			MoveSelected(1);
		}

		private void mnuEditUp_Click(object sender, EventArgs e)
		{
			MoveSelected(-1);
		}

		private void mnuEditDown_Click(object sender, EventArgs e)
		{
			MoveSelected(1);
		}

		private void popmPosition_Click(object sender, EventArgs e)
		{
			// Example: in a list of 5 with the node at index 2, the prompt reads "位置(1-5)" with
			// default "3".
			TreeNode tn = treeObjectTab.SelectedNode;
			if (tn == null)
				return;
			using (frmFields dlg = new frmFields("位置", new string[] { "位置(1-" + OwnerList(tn).Count + ")" }, new string[] { (tn.Index + 1).ToString() }))
			{
				int at;
				// Entering 1 moves the node to index 0. Zero or negative values clamp to 0, large
				// values are clamped by MoveNode, and non-numbers are ignored.
				if (dlg.ShowDialog(this) == DialogResult.OK && int.TryParse(dlg.Values[0], out at))
					MoveNode((Node)tn.Tag, OwnerList(tn), Math.Max(at - 1, 0));
			}
		}

		private void popmUsed_Click(object sender, EventArgs e)
		{
			ToggleUsed();
		}

		private void treeObjectTab_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Programmatic check changes report Unknown and are skipped. Comparing with Used
			// avoids a second toggle. ToggleUsed acts on the selected node.
			if (e.Action != TreeViewAction.Unknown && Used((Node)e.Node.Tag) != e.Node.Checked)
				ToggleUsed();
		}

		private void treeObjectTab_AfterExpand(object sender, TreeViewEventArgs e)
		{
			// 12 is the open-folder icon and 11 the closed one, kept in step with the task node's
			// expansion.
			if (e.Node.Tag is ModuleNode)
				e.Node.ImageIndex = e.Node.SelectedImageIndex = e.Node.IsExpanded ? 12 : 11;
		}

		private void treeObjectTab_AfterSelect(object sender, TreeViewEventArgs e)
		{
			Node node = (Node)e.Node.Tag;
			// Shows the name in panel 2. Any node other than a table object passes null, which
			// clears the mapping lines.
			statusBarPanel2.Text = node.Name;
			ShowObject(node as BizObject);
		}

		private void treeObjectTab_MouseDown(object sender, MouseEventArgs e)
		{
			// Selects the node under the cursor for any mouse button, so the context menu and drag
			// act on the clicked node.
			SelectAt((TreeView)sender, e);
		}

		private void treeSourceDB_MouseDown(object sender, MouseEventArgs e)
		{
			SelectAt((TreeView)sender, e);
		}

		private void SelectAt(TreeView tree, MouseEventArgs e)
		{
			// A click on empty space keeps the current selection.
			TreeNode tn = tree.GetNodeAt(e.X, e.Y);
			if (tn != null)
				tree.SelectedNode = tn;
		}

		private void treeObjectTab_MouseUp(object sender, MouseEventArgs e)
		{
			// No context menu without a solution, because its commands use m_solution.
			if (e.Button == MouseButtons.Right && m_solution != null)
				treeMenu.Show(treeObjectTab, new Point(e.X, e.Y));
		}

		/// <summary>
		/// Delete 删除，F2 重命名。
		/// </summary>
		private void treeObjectTab_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
				popmDel_Click(sender, e);
			else if (e.KeyCode == Keys.F2)
				popmReName_Click(sender, e);
		}

		/// <summary>
		/// Ctrl+上、Ctrl+下移动节点。
		/// </summary>
		private void treeObjectTab_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Control && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
				MoveSelected(e.KeyCode == Keys.Up ? -1 : 1);
		}

		private void treeObjectTab_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// The TreeNode itself is the drag data. Drops from this tree are moves.
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void treeObjectTab_DragEnter(object sender, DragEventArgs e)
		{
			// Accepts a TreeNode from either tree with its allowed effect: move from this tree,
			// copy from the source tree.
			e.Effect = e.Data.GetDataPresent(typeof(TreeNode)) ? e.AllowedEffect : DragDropEffects.None;
		}

		private void treeObjectTab_DragOver(object sender, DragEventArgs e)
		{
			treeObjectTab_DragEnter(sender, e);
		}

		/// <summary>
		/// 源表拖到表对象上加入对象的源表；节点拖到任务节点上移入其下，拖到其他节点上移到它前面。
		/// </summary>
		private void treeObjectTab_DragDrop(object sender, DragEventArgs e)
		{
			TreeNode drag = (TreeNode)e.Data.GetData(typeof(TreeNode));
			// Drag coordinates are screen-based, so they are converted before hit-testing.
			TreeNode target = treeObjectTab.GetNodeAt(treeObjectTab.PointToClient(new Point(e.X, e.Y)));
			// A source table only maps onto a table object. Dropped anywhere else, it is ignored.
			if (drag.TreeView == treeSourceDB)
			{
				if (target != null && target.Tag is BizObject)
					MapTable((BizObject)target.Tag, drag);
				return;
			}
			// Dropping a node onto itself or onto one of its own descendants is ignored. Otherwise
			// a subtree would be moved inside itself.
			for (TreeNode p = target; p != null; p = p.Parent)
			{
				if (p == drag)
					return;
			}
			Node node = (Node)drag.Tag;
			// Empty space appends to the root. A task node receives the dragged node as its last
			// child, and int.MaxValue is clamped by MoveNode.
			if (target == null || target.Tag is ModuleNode)
			{
				MoveNode(node, target == null ? m_solution.Nodes : ((ModuleNode)target.Tag).Nodes, int.MaxValue);
				return;
			}
			IList to = OwnerList(target);
			int at = to.IndexOf(target.Tag);
			// Removing an earlier node from the same list shifts the target down by one. Example:
			// in [A,B,C], dragging A onto C gives at 2, then 1, so the result is [B,A,C].
			if (to == OwnerList(drag) && to.IndexOf(node) < at)
				at--;
			MoveNode(node, to, at);
		}

		private Node SelectedNode()
		{
			// Each TreeNode's Tag holds its model Node.
			return treeObjectTab.SelectedNode == null ? null : (Node)treeObjectTab.SelectedNode.Tag;
		}

		private void NewNode(Node node, string name)
		{
			node.Name = name;
			AddNode(node);
			// RefreshTree has just selected the new node, so the user starts renaming it at once.
			treeObjectTab.SelectedNode.BeginEdit();
		}

		private void EditNode()
		{
			Node node = SelectedNode();
			// Rebuilds the tree so a changed name or status shows.
			if (node != null && EditFields(node, "属性 - " + node.Name))
				RefreshTree(node);
		}

		/// <summary>
		/// 加到选中的任务节点之下，或选中节点之后，没有选中时加在最后。
		/// </summary>
		internal void AddNode(Node node)
		{
			TreeNode sel = treeObjectTab.SelectedNode;
			// Inside a selected task node, in the selected node's own list, or at the root when
			// nothing is selected.
			IList list = sel == null ? m_solution.Nodes : sel.Tag is ModuleNode ? ((ModuleNode)sel.Tag).Nodes : OwnerList(sel);
			// Example: a selected action at index 1 of the root puts the new node at index 2. A
			// selected task node receives it as its last child.
			list.Insert(sel == null || sel.Tag is ModuleNode ? list.Count : list.IndexOf(sel.Tag) + 1, node);
			Changed();
			RefreshTree(node);
		}

		internal void DeleteSelected()
		{
			// Expects a selection. The node is removed from the model list that owns it.
			TreeNode tn = treeObjectTab.SelectedNode;
			OwnerList(tn).Remove(tn.Tag);
			Changed();
			// Nothing remains to select, so RefreshTree also clears the source-table view.
			RefreshTree(null);
		}

		internal void MoveSelected(int step)
		{
			TreeNode tn = treeObjectTab.SelectedNode;
			// The tree index equals the list index because FillTree builds in list order. Moving
			// past either end is ignored.
			if (tn != null && tn.Index + step >= 0 && tn.Index + step < OwnerList(tn).Count)
				MoveNode((Node)tn.Tag, OwnerList(tn), tn.Index + step);
		}

		/// <summary>
		/// 把节点移到 to 中的 at 处（at 按移出后的位置计）。
		/// </summary>
		private void MoveNode(Node node, IList to, int at)
		{
			// Locates the node's current TreeNode to find its owning list, then inserts at a
			// position counted after the removal. Example: in [A,B,C], moving B by +1 gives at 2
			// and the result [A,C,B].
			OwnerList(Find(treeObjectTab.Nodes, node)).Remove(node);
			to.Insert(Math.Min(at, to.Count), node);
			Changed();
			RefreshTree(node);
		}

		/// <summary>
		/// 使用：动作和表对象的 Status。
		/// </summary>
		internal void ToggleUsed()
		{
			TreeNode tn = treeObjectTab.SelectedNode;
			if (tn == null)
				return;
			// Only Action and BizObject have a Status. Other nodes return without being marked as
			// changed.
			if (tn.Tag is Action)
				((Action)tn.Tag).Status = !((Action)tn.Tag).Status;
			else if (tn.Tag is BizObject)
				((BizObject)tn.Tag).Status = !((BizObject)tn.Tag).Status;
			else
				return;
			// Updates the colour in place, with no rebuild.
			ShowNode(tn);
			Changed();
		}

		private static bool Used(Node node)
		{
			// Task nodes and other nodes without a Status always count as used.
			return node is Action ? ((Action)node).Status : node is BizObject ? ((BizObject)node).Status : true;
		}

		private IList OwnerList(TreeNode tn)
		{
			// Root-level items belong to m_solution.Nodes. Deeper items belong to their parent
			// task node, since AddTreeNodes nests only under ModuleNode.
			return tn.Parent == null ? m_solution.Nodes : ((ModuleNode)tn.Parent.Tag).Nodes;
		}

		private static TreeNode Find(TreeNodeCollection nodes, object tag)
		{
			foreach (TreeNode tn in nodes)
			{
				// Depth-first search comparing Tag by reference. Returns null if the node is not
				// in the tree.
				TreeNode found = tn.Tag == tag ? tn : Find(tn.Nodes, tag);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// 重建方案树并选中 select。
		/// </summary>
		private void RefreshTree(Node select)
		{
			// A full rebuild after every structural change keeps the tree in step with the model.
			FillTree();
			TreeNode tn = select == null ? null : Find(treeObjectTab.Nodes, select);
			if (tn != null)
			{
				tn.EnsureVisible();
				treeObjectTab.SelectedNode = tn;
			}
			else
				ShowObject(null);
		}

		private void FillTree()
		{
			// BeginUpdate and EndUpdate suppress repainting during the rebuild. ExpandAll then
			// opens every task node.
			treeObjectTab.BeginUpdate();
			treeObjectTab.Nodes.Clear();
			if (m_solution != null)
				AddTreeNodes(treeObjectTab.Nodes, m_solution.Nodes);
			treeObjectTab.ExpandAll();
			treeObjectTab.EndUpdate();
		}

		private void AddTreeNodes(TreeNodeCollection tns, NodeCollection nodes)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				// Renumbers the model's Index on every fill, so it follows the current order after
				// moves and deletes.
				nodes[i].Index = i;
				TreeNode tn = tns.Add(nodes[i].Name);
				tn.Tag = nodes[i];
				ShowNode(tn);
				if (nodes[i] is ModuleNode)
					AddTreeNodes(tn.Nodes, ((ModuleNode)nodes[i]).Nodes);
			}
		}

		/// <summary>
		/// 任务节点用文件夹图标，不使用的节点显示为灰色。
		/// </summary>
		private static void ShowNode(TreeNode tn)
		{
			Node node = (Node)tn.Tag;
			// Task nodes use 11 or 12, table objects 6, and actions 7. A newly added node is
			// collapsed, so it starts with 11.
			tn.ImageIndex = tn.SelectedImageIndex = node is ModuleNode ? (tn.IsExpanded ? 12 : 11) : node is BizObject ? 6 : 7;
			tn.ForeColor = Used(node) ? SystemColors.WindowText : SystemColors.GrayText;
		}
		#endregion

		#region 源数据库与连线
		private void tabSolution_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Refreshes on entering the 方案 tab. A source connection changed on the 常规 tab then
			// reloads the table list.
			if (tabSolution.SelectedTab == pagSolution)
				ShowObject(SelectedNode() as BizObject);
		}

		private void treeSourceDB_AfterSelect(object sender, TreeViewEventArgs e)
		{
			statusBarPanel3.Text = e.Node.Text;
		}

		private void treeSourceDB_KeyUp(object sender, KeyEventArgs e)
		{
			if (treeSourceDB.SelectedNode != null)
				statusBarPanel3.Text = treeSourceDB.SelectedNode.Text;
		}

		/// <summary>
		/// 回车勾选或取消选中的源表。
		/// </summary>
		private void treeSourceDB_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter flips the check, which runs treeSourceDB_AfterCheck just like a mouse click.
			if (e.KeyCode == Keys.Enter && treeSourceDB.SelectedNode != null)
				treeSourceDB.SelectedNode.Checked = !treeSourceDB.SelectedNode.Checked;
		}

		private void treeSourceDB_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// The database root cannot be dragged. Only table nodes under it can.
			if (((TreeNode)e.Item).Parent != null)
				DoDragDrop(e.Item, DragDropEffects.Copy);
		}

		/// <summary>
		/// 源表只拖到方案树。
		/// </summary>
		private void treeSourceDB_DragEnter(object sender, DragEventArgs e)
		{
			// Nothing may be dropped onto this tree.
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// 勾选的源表加入选中的表对象并画线，取消时移出。
		/// </summary>
		private void treeSourceDB_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// The root is the database, not a table, so checking it has no effect.
			if (e.Node.Parent == null)
				return;
			BizObject bo = SelectedNode() as BizObject;
			if (!m_showing)
			{
				// With no table object selected the check is undone. m_showing makes the nested
				// AfterCheck skip both the model update and the drawing.
				if (bo == null)
				{
					m_showing = true;
					e.Node.Checked = false;
					m_showing = false;
					return;
				}
				// Keeps SourceTables in step with the check state. The name lookup stops a table
				// from being added twice.
				Table table = FindTable(bo, e.Node.Text);
				if (e.Node.Checked && table == null)
				{
					table = new Table();
					table.Name = e.Node.Text;
					bo.SourceTables.Add(table);
				}
				else if (!e.Node.Checked && table != null)
					bo.SourceTables.Remove(table);
				Changed();
			}
			// While ShowObject refreshes, only checked tables draw lines. User checks and unchecks
			// always reach m_draw.
			if (e.Node.Checked || !m_showing)
			{
				m_draw.SrcNode = e.Node;
				m_draw.SetLine();
			}
		}

		private void picRight_DoubleClick(object sender, EventArgs e)
		{
			// When the picture's Tag holds a source-tree node, that table is selected.
			if (picRight.Tag is TreeNode)
				treeSourceDB.SelectedNode = (TreeNode)picRight.Tag;
		}

		/// <summary>
		/// 重画已显示的连线（DrawObjLine 直接画在分组框上，重绘时会被擦掉）。
		/// </summary>
		private void grpLine_Paint(object sender, PaintEventArgs e)
		{
			// picLeft is visible only while lines are shown.
			if (!picLeft.Visible)
				return;
			using (Pen pen = new Pen(Color.Red, 2))
			{
				pen.DashStyle = DashStyle.Dash;
				Point p1 = new Point(picLeft.Left, picLeft.Top + picLeft.Height / 2);
				foreach (PictureBox pic in m_draw.PicList)
				{
					Point p2 = new Point(pic.Left, pic.Top + pic.Height / 2);
					// Each line bends at a third of the box width. For example, a width of 338
					// puts the bend at p1.X + 112 on the height of the table's picture.
					Point mid = new Point(p1.X + grpLine.Width / 3, p2.Y);
					if (pic.Visible)
						e.Graphics.DrawLines(pen, new Point[] { p1, mid, p2 });
				}
			}
		}

		private void frmSolution_SizeChanged(object sender, EventArgs e)
		{
			// Resizing moves the docked controls, so the lines are redrawn.
			grpLine.Invalidate();
		}

		/// <summary>
		/// 拖放源表：选中表对象并勾选该表。
		/// </summary>
		private void MapTable(BizObject bo, TreeNode table)
		{
			// The object is selected first, so the AfterCheck raised by the next line adds the
			// table to it.
			treeObjectTab.SelectedNode = Find(treeObjectTab.Nodes, bo);
			table.Checked = true;
		}

		private static Table FindTable(BizObject bo, string name)
		{
			foreach (Table t in bo.SourceTables)
			{
				// Exact, case-sensitive match on the table name.
				if (t.Name == name)
					return t;
			}
			return null;
		}

		/// <summary>
		/// 列出源数据库的表（连接串变了才重读），勾选表对象的源表并画线。
		/// </summary>
		private void ShowObject(BizObject bo)
		{
			// The source table list is re-read only when the source connection string differs from
			// the one already shown.
			if (m_solution != null && m_srcLoaded != Db("SourceDB").Connectionstring)
				LoadSourceTree();
			m_showing = true;
			// Clears all checks with m_showing set, so the unchecking neither edits the model nor
			// draws lines.
			foreach (TreeNode root in treeSourceDB.Nodes)
			{
				foreach (TreeNode tn in root.Nodes)
					tn.Checked = false;
			}
			m_draw.ClearLine();
			// Example caption: "A → T" for an object named A with target table T.
			grpLine.Text = bo == null ? "" : bo.Name + " → " + bo.TargetTable;
			if (bo != null)
			{
				foreach (TreeNode root in treeSourceDB.Nodes)
				{
					// Re-checks the object's tables. Each check draws one line through AfterCheck.
					foreach (TreeNode tn in root.Nodes)
						tn.Checked = FindTable(bo, tn.Text) != null;
				}
			}
			m_showing = false;
			// Forces grpLine_Paint to redraw the lines that were just set.
			grpLine.Invalidate();
		}

		private void LoadSourceTree()
		{
			DBInfo src = Db("SourceDB");
			// Recorded before the attempt, so a failing connection is not retried on every
			// selection. Only F5 or a changed string retries it.
			m_srcLoaded = src.Connectionstring;
			treeSourceDB.Nodes.Clear();
			if (src.Connectionstring.Length == 0)
				return;
			try
			{
				KDConnectionInfo info = new KDConnectionInfo();
				info.ConnectionString = src.Connectionstring;
				// The root is labelled with the catalog name from Desc. Each table becomes a child
				// with image 3.
				TreeNode root = treeSourceDB.Nodes.Add(src.Desc);
				foreach (string table in OperateData.GetTableList(info))
					root.Nodes.Add(table).ImageIndex = 3;
				root.Expand();
			}
			catch (Exception ex)
			{
				// Drops any partly built tree and logs the error instead of raising it.
				treeSourceDB.Nodes.Clear();
				ShowLog(Log(LogType.ERROR, src.Desc, "读取源数据库表失败：" + ex.Message));
			}
		}
		#endregion

		#region 工具
		/// <summary>
		/// 迁移：按迁移方式生成 SQL 或直接迁移。
		/// </summary>
		private void menuToolSql_Click(object sender, EventArgs e)
		{
			// grpUP is hidden and radSql is checked by default, so this writes SQL unless radUp is
			// set from code.
			Migrate(m_solution.Nodes, radUp.Checked);
		}

		private void menuToolUp_Click(object sender, EventArgs e)
		{
			Migrate(m_solution.Nodes, true);
		}

		/// <summary>
		/// 迁移选中的节点。
		/// </summary>
		private void popmSql_Click(object sender, EventArgs e)
		{
			// Same as the menu command, but for the selected node only.
			if (SelectedNode() != null)
				Migrate(new Node[] { SelectedNode() }, radUp.Checked);
		}

		private void Migrate(IEnumerable nodes, bool direct)
		{
			if (!direct)
			{
				saveFileDlg.Filter = "SQL文件(*.sql)|*.sql";
				saveFileDlg.FileName = m_solution.Name;
				if (saveFileDlg.ShowDialog(this) != DialogResult.OK)
					return;
				// Overwrites the chosen file, writing UTF-8 text.
				File.WriteAllText(saveFileDlg.FileName, GetSql(nodes), Encoding.UTF8);
				ShowLog(Log(LogType.RIGHT, m_solution.Name, "生成SQL完成：" + saveFileDlg.FileName));
				return;
			}
			string src = Db("SourceDB").Connectionstring, dst = Db("TargetDB").Connectionstring;
			// Direct migration needs both connection strings.
			if (src.Length == 0 || dst.Length == 0)
			{
				MessageBox.Show(this, "请先选择源数据库和目标数据库！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			LogInfoCollection logs = new LogInfoCollection();
			foreach (Node node in nodes)
			{
				// Runs the nodes in order and stops at the first one that returns false. Logs are
				// written under the application's Log folder and collected in logs.
				if (!frmUpgrade.Run(m_solution, node, src, dst, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"), logs))
					break;
			}
			// Collected entries are shown only after the whole run, followed by a closing note.
			foreach (LogInfo log in logs)
				ShowLog(log);
			ShowLog(Log(LogType.PROMPT, m_solution.Name, "直接迁移结束"));
		}

		/// <summary>
		/// 生成SQL：表对象的迁移 SQL 和 SQL 动作的 SqlText，按树的顺序，不使用的节点跳过。
		/// </summary>
		internal string GetSql(IEnumerable nodes)
		{
			StringBuilder sql = new StringBuilder();
			foreach (Node node in nodes)
			{
				// Only actions and table objects can be skipped, because Used is always true for
				// other nodes.
				if (!Used(node))
					continue;
				// Every emitted node gets a header line. Example: an action of type DLL
				// contributes only "-- name".
				sql.AppendLine("-- " + node.Name);
				// Recurses into task nodes, so the output follows the tree order at every depth.
				if (node is ModuleNode)
					sql.Append(GetSql(((ModuleNode)node).Nodes));
				else if (node is BizObject)
					sql.AppendLine(frmUpgrade.GetBizObjectSql(m_solution, (BizObject)node));
				else if (node is Action && string.Compare(((Action)node).Type, "SQL", true) == 0)
					sql.AppendLine(((Action)node).SqlText);
			}
			return sql.ToString();
		}

		/// <summary>
		/// 比较：选中表对象的各源表与标准库中的目标表比较，结果写入对象的字段。
		/// </summary>
		private void menuToolMapping_Click(object sender, EventArgs e)
		{
			BizObject bo = SelectedNode() as BizObject;
			KDConnectionInfo src = new KDConnectionInfo(), std = new KDConnectionInfo();
			src.ConnectionString = Db("SourceDB").Connectionstring;
			std.ConnectionString = Db("StandardDB").Connectionstring;
			// Needs a table object and both the source and the standard connection strings.
			if (bo == null || src.ConnectionString.Length == 0 || std.ConnectionString.Length == 0)
			{
				MessageBox.Show(this, "请先选择表对象、源数据库、目标数据库和标准库文件！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				// The standard table is read once and compared against each source table. The
				// results are written into bo through ref, then counted from bo.Fields.
				DBTable stdTable = DBManagerHelper.GetDBTable(std.ConnectionString, bo.TargetTable);
				foreach (Table t in bo.SourceTables)
					OperateData.CompareSQLDBTable(src, std, DBManagerHelper.GetDBTable(src.ConnectionString, t.Name), stdTable, ref bo);
				Changed();
				ShowLog(Log(LogType.RIGHT, bo.Name, "比较完成，字段数 " + bo.Fields.Count));
			}
			catch (Exception ex)
			{
				ShowLog(Log(LogType.ERROR, bo.Name, "比较失败：" + ex.Message));
			}
		}

		#endregion

		#region 视图、选项、帮助、工具栏
		private void menuViewTool_Click(object sender, EventArgs e)
		{
			// Toggles the check and the toolbar's visibility together.
			menuViewTool.Checked = !menuViewTool.Checked;
			tbrMain.Visible = menuViewTool.Checked;
		}

		private void menuViewSta_Click(object sender, EventArgs e)
		{
			menuViewSta.Checked = !menuViewSta.Checked;
			stbMain.Visible = menuViewSta.Checked;
		}

		private void menuViewLog_Click(object sender, EventArgs e)
		{
			// Flips the current log visibility.
			ShowLogList(!menuViewLog.Checked);
		}

		private void menuViewRef_Click(object sender, EventArgs e)
		{
			Node node = SelectedNode();
			// Forces the source tables to reload. Re-selecting the node through RefreshTree then
			// reaches ShowObject.
			m_srcLoaded = null;
			FillVars();
			RefreshTree(node);
		}

		private void menuOptRun_Click(object sender, EventArgs e)
		{
			SetMode(false);
		}

		private void menuOptMake_Click(object sender, EventArgs e)
		{
			SetMode(true);
		}

		/// <summary>
		/// 制作模式可编辑方案，运行模式只能迁移。
		/// </summary>
		private void SetMode(bool make)
		{
			// Run mode disables the editing panel and the Edit menu. Make mode re-enables them
			// only when a solution is open.
			menuOptMake.Checked = make;
			menuOptRun.Checked = !make;
			panel1.Enabled = make && m_solution != null;
			mnuEdit.Enabled = make && m_solution != null;
		}

		private void menuHelpAbout_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, m_title + "\r\n版本 " + Application.ProductVersion, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// 工具栏按钮执行对应的菜单。
		/// </summary>
		private void tbrMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Maps each button to its menu item. Any button not listed, tbrExit included, falls
			// through to exit, so a new button needs its own case.
			ToolBarButton b = e.Button;
			(b == tbrNew ? menuSoluNew : b == tbrOpen ? menuSoluLoad : b == tbrSave ? menuSoluSave : b == tbrClose ? menuSoluClose
				: b == tbrUp ? mnuEditUp : b == tbrDown ? mnuEditDown : b == tbrRun ? menuToolSql : menuSoluExit).PerformClick();
		}
		#endregion

		#region 日志
		private void lstLogInfo_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				menuLogInfo.Show(lstLogInfo, new Point(e.X, e.Y));
		}

		private void menuLogClear_Click(object sender, EventArgs e)
		{
			// Clears only what is shown. Nothing else holds the entries.
			lstLogInfo.Items.Clear();
		}

		private void menuLogExport_Click(object sender, EventArgs e)
		{
			saveFileDlg.Filter = "Excel文件(*.xls)|*.xls";
			saveFileDlg.FileName = "日志";
			// The chosen path is split into its folder and its name without extension. LogExcel
			// builds the file from these.
			if (saveFileDlg.ShowDialog(this) == DialogResult.OK)
				ExportLog(Path.GetDirectoryName(saveFileDlg.FileName), Path.GetFileNameWithoutExtension(saveFileDlg.FileName));
		}

		/// <summary>
		/// 日志列表按列导出为 folder/name.xls。
		/// </summary>
		internal void ExportLog(string folder, string name)
		{
			DataTable dt = new DataTable("Log");
			// Columns follow the list headers. Cells are copied only up to the smaller of the
			// column count and the sub-item count.
			foreach (ColumnHeader col in lstLogInfo.Columns)
				dt.Columns.Add(col.Text);
			foreach (ListViewItem item in lstLogInfo.Items)
			{
				DataRow row = dt.NewRow();
				for (int i = 0; i < dt.Columns.Count && i < item.SubItems.Count; i++)
					row[i] = item.SubItems[i].Text;
				dt.Rows.Add(row);
			}
			LogExcel.ExportExcel(folder, name, dt);
		}

		private void ShowLogList(bool show)
		{
			// Keeps the menu check, the list and its splitter in step.
			menuViewLog.Checked = show;
			lstLogInfo.Visible = show;
			splLogInfo.Visible = show;
		}

		internal void ShowLog(LogInfo log)
		{
			// Sub-items follow the column order set in the constructor.
			ListViewItem item = new ListViewItem(log.LogTime.ToString());
			item.SubItems.Add(log.Type.ToString());
			item.SubItems.Add(log.TableName);
			item.SubItems.Add(log.Description);
			item.Tag = log;
			// ERROR entries are red, WARN entries blue, and other types use the default colour.
			if (log.Type == LogType.ERROR)
				item.ForeColor = Color.Red;
			else if (log.Type == LogType.WARN)
				item.ForeColor = Color.Blue;
			lstLogInfo.Items.Add(item);
			// Each new entry opens the log pane and scrolls to itself.
			ShowLogList(true);
			item.EnsureVisible();
		}

		private static LogInfo Log(LogType type, string tableName, string text)
		{
			LogInfo log = new LogInfo();
			log.Type = type;
			log.TableName = tableName;
			log.Description = text;
			return log;
		}
		#endregion
	}
}
