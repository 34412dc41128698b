/*
 * Drives the solution designer form in-process. Each test shows a fresh frmSolution, sets its
 * controls found by name, and calls its public methods the way the menus and tree would. It then
 * checks both the form's controls and the Solution model the form builds. Folders from
 * TestDb.NewServer serve both as database servers and as places to write saved files.
 */
extern alias SolutionManager;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Kingdee.OCM.Solution;
using SolutionManager::SolutionManager;
using Xunit;
using Action = Kingdee.OCM.Solution.Action;

namespace Tests
{
	/// <summary>The solution designer's jobs, through frmSolution as the program opens it.</summary>
	public class DesignerTests
	{
		/// <summary>
		/// The form is shown before it is returned, so every test starts from a designer opened as
		/// in the program.
		/// </summary>
		private static frmSolution Designer()
		{
			frmSolution f = new frmSolution();
			f.Show();
			return f;
		}

		private static T Ctl<T>(Form f, string name) where T : Control
		{
			// Find searches nested containers too. Taking [0] throws IndexOutOfRangeException when
			// no control has the name, and the cast throws when the control is of another type.
			return (T)f.Controls.Find(name, true)[0];
		}

		private static DBInfo Db(Solution s, string name)
		{
			// First throws InvalidOperationException when the solution has no database entry with
			// that name.
			return s.Database.Cast<DBInfo>().First(d => d.Name == name);
		}

		[Fact]
		public void SolutionBuiltInTheDesignerSurvivesSaveAndOpenInBothFormats()
		{
			string server = TestDb.NewServer();
			using (frmSolution f = Designer())
			{
				Ctl<TextBox>(f, "txtSolution").Text = "方案A";
				Ctl<TextBox>(f, "txtCreator").Text = "张三";
				// Index 1 of the preference list is the entry that comes back as
				// Solution.DBPREF.T3TOAIS.
				Ctl<ComboBox>(f, "comboDBPref").SelectedIndex = 1;
				Ctl<TextBox>(f, "txtSourceDB").Text = TestDb.ConnString(server, "SRC");
				Ctl<TextBox>(f, "txtTargetDb").Text = TestDb.ConnString(server, "DST");
				Ctl<TextBox>(f, "txtStandardDb").Text = "STD.bak";
				f.AddNode(new ModuleNode { Name = "M" });
				f.AddNode(new BizObject { Name = "B", TargetTable = "t_B" });
				// Each format is saved, the form is reset with NewSolution and then reopened, so
				// the asserts read what came back from the file. The same form is reused, so the
				// .xml pass saves what the .sol pass reopened.
				foreach (string ext in new[] { ".sol", ".xml" })
				{
					string path = Path.Combine(server, "a" + ext);
					f.SaveTo(path);
					f.NewSolution();
					f.OpenFrom(path);
					Solution s = f.Solution;
					Assert.Equal("方案A", s.Name);
					Assert.Equal("方案A", Ctl<TextBox>(f, "txtSolution").Text);
					Assert.Equal("张三", s.Creator);
					Assert.Equal(Solution.DBPREF.T3TOAIS, s.DataBasePref);
					// The server and catalog are read back out of the typed connection string,
					// into SrvName and Desc.
					Assert.Equal(server, Db(s, "SourceDB").SrvName);
					Assert.Equal("SRC", Db(s, "SourceDB").Desc);
					Assert.Equal("DST", Db(s, "TargetDB").Desc);
					// The standard database keeps its typed text "STD.bak" as Desc, while its
					// connection string names the catalog STD.
					Assert.Equal("STD.bak", Db(s, "StandardDB").Desc);
					Assert.Contains("initial catalog=STD", Db(s, "StandardDB").Connectionstring);
					// The object added after the module ends up as the module's first child, not
					// as a second root.
					Assert.Equal("t_B", ((BizObject)((ModuleNode)s.Nodes[0]).Nodes[0]).TargetTable);
				}
			}
		}

		[Fact]
		public void TreeEditingReachesTheSolution()
		{
			using (frmSolution f = Designer())
			{
				ModuleNode m = new ModuleNode { Name = "M" };
				Action a = new Action { Name = "A" };
				BizObject b = new BizObject { Name = "B" };
				f.AddNode(m);
				f.AddNode(a);
				f.AddNode(b);
				// The action and the object added after the module both become its children, in
				// the order they were added.
				Assert.Equal(new Node[] { a, b }, m.Nodes.Cast<Node>());
				// The last added node is the selection; moving it up by one swaps it ahead of the
				// action.
				f.MoveSelected(-1);
				Assert.Equal(new Node[] { b, a }, m.Nodes.Cast<Node>());
				// ToggleUsed on the selected object sets its Status to false.
				f.ToggleUsed();
				Assert.False(b.Status);
				f.DeleteSelected();
				Assert.Equal(new Node[] { a }, m.Nodes.Cast<Node>());
				// Deleting the selection removes it from the tree as well as from the model.
				Assert.Equal("A", Ctl<TreeView>(f, "treeObjectTab").Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
			}
		}

		[Fact]
		public void CheckingASourceTableMapsItIntoTheSelectedObject()
		{
			string conn = TestDb.Create(TestDb.NewServer(), "SRC", "CREATE TABLE t_Item (FID INT); CREATE TABLE t_Unit (FID INT);");
			using (frmSolution f = Designer())
			{
				Ctl<TextBox>(f, "txtSourceDB").Text = conn;
				Ctl<TabControl>(f, "tabSolution").SelectedIndex = 2;
				BizObject bo = new BizObject { Name = "B" };
				f.AddNode(bo);
				TreeView src = Ctl<TreeView>(f, "treeSourceDB");
				// The first root of the source tree holds the database's tables. t_Item comes
				// before t_Unit, as its name sorts first.
				TreeNode item = src.Nodes[0].Nodes[0];
				Assert.Equal("t_Item", item.Text);
				item.Checked = true;
				Assert.Equal("t_Item", bo.SourceTables.Cast<Table>().Single().Name);
				// A checked table also shows a visible PictureBox named "<catalog>.<table>" in
				// grpLine.
				Assert.Contains(Ctl<GroupBox>(f, "grpLine").Controls.Cast<Control>(), c => c is PictureBox && c.Visible && c.Name == "SRC.t_Item");
				// Adding a second object selects it, and the source tree then shows that object's
				// tables, which have none checked. Reselecting the first object checks t_Item
				// again.
				f.AddNode(new BizObject { Name = "C" });
				Assert.False(item.Checked);
				TreeView tree = Ctl<TreeView>(f, "treeObjectTab");
				tree.SelectedNode = tree.Nodes[0];
				Assert.True(item.Checked);
			}
		}

		[Fact]
		public void GeneratedSqlHoldsTheObjectsAndSqlActionsInUse()
		{
			using (frmSolution f = Designer())
			{
				// With this preference, source tables are read with a T3_ prefix, as the SELECT
				// assert below shows.
				Ctl<ComboBox>(f, "comboDBPref").SelectedIndex = 1;
				// DelData = 1 is what makes the script start with DELETE FROM the target table.
				BizObject bo = new BizObject { Name = "B", TargetTable = "t_Dst", DelData = 1 };
				bo.SourceTables.Add(new Table { Name = "t_Src" });
				bo.Fields.Add(new Field { Name = "FID" });
				// A field with Sql selects that expression, and one without selects its own name;
				// both go into the column list of the INSERT.
				bo.Fields.Add(new Field { Name = "FName", Sql = "t_Src.FText" });
				f.AddNode(bo);
				f.AddNode(new Action { Name = "A", Type = "SQL", SqlText = "UPDATE t_Dst SET FID = 1" });
				f.AddNode(new Action { Name = "D", Type = "DLL", Method = "X.Y" });
				// An action with Status false is left out of the generated SQL.
				f.AddNode(new Action { Name = "U", Type = "SQL", SqlText = "DROP TABLE t_Dst", Status = false });
				string sql = f.GetSql(f.Solution.Nodes);
				Assert.Contains("DELETE FROM t_Dst", sql);
				Assert.Contains("INSERT INTO t_Dst (FID, FName)", sql);
				Assert.Contains("SELECT FID, t_Src.FText FROM T3_t_Src t_Src", sql);
				Assert.Contains("UPDATE t_Dst SET FID = 1", sql);
				Assert.DoesNotContain("DROP", sql);
			}
		}

		[Fact]
		public void LogExportWritesTheLogList()
		{
			string dir = TestDb.NewServer();
			using (frmSolution f = Designer())
			{
				f.ShowLog(new LogInfo { Type = LogType.WARN, TableName = "t_A", Description = "说明一" });
				// ExportLog writes "<name>.xls" in the given folder. The file is read after the
				// form is disposed, and its text holds the header cell 项目 and each field of the
				// log entry.
				f.ExportLog(dir, "日志");
			}
			string xml = File.ReadAllText(Path.Combine(dir, "日志.xls"));
			Assert.Contains(">项目<", xml);
			Assert.Contains("t_A", xml);
			Assert.Contains("说明一", xml);
			Assert.Contains("WARN", xml);
		}
	}
}
