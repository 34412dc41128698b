/*
 * Drives the Windows Forms code of the migration tool in process. The main window and its server
 * dialogs are filled and clicked through reflection on their private fields and handlers, and
 * WithDialogs answers each modal dialog from a timer tick as the dialog comes up. The upgrade form
 * is also run directly on SQLite databases from TestDb, using the shipped solution or a trimmed
 * copy saved with the tool's own serializer. The alias lets the SolutionManager namespace be named
 * through the assembly that defines it.
 */
extern alias SolutionManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;
using SolutionManager::SolutionManager;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The migration tool as a user drives it: its main window, the two server dialogs, the plug-in
    /// probe and the run of the shipped solution.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Reads a private instance field by name; an unknown name makes GetField return null,
        /// which throws on GetValue, and a field of another type fails the cast.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Calls a private event handler the way the event would, with the form itself as the
        /// sender and empty event arguments.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Runs an action that opens modal dialogs; each dialog is handed to answer once it is up,
        /// and closed when answer returns true. Returns the type and caption of each dialog seen.
        /// </summary>
        private static List<string> WithDialogs(System.Action action, Func<Form, bool> answer)
        {
            // The Windows Forms timer ticks through the message loop, and a modal dialog runs its
            // own loop, so ticks keep arriving while the action is blocked inside ShowDialog.
            List<string> seen = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    // Skips modeless forms such as the main window, dialogs not yet visible, and
                    // dialogs already answered; a dialog whose answer returned false is tried
                    // again on the next tick, 100 ms later.
                    if (!f.Modal || !f.Visible || f.Tag as string == "answered")
                        continue;
                    if (answer(f))
                    {
                        f.Tag = "answered";
                        seen.Add(f.GetType().Name + ":" + f.Text);
                        // The answer may already have closed or hidden the dialog, for example by
                        // clicking its OK button, so Close is called only while the dialog is
                        // still visible.
                        if (f.Visible) f.Close();
                    }
                }
            };
            timer.Start();
            // The timer is stopped even when the action throws, so it cannot answer forms opened
            // later in the same process.
            try { action(); }
            finally { timer.Stop(); }
            return seen;
        }

        /// <summary>
        /// The tool reads UserProfile.ini beside the running program; under the test host that is the
        /// host's folder, so the shipped file is put there for the test and taken away after.
        /// </summary>
        private static string PutUserProfile()
        {
            // Overwrites any file already there; the only caller deletes it in a finally block.
            string ini = Path.Combine(Application.StartupPath, "UserProfile.ini");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserProfile.ini"), ini, true);
            return ini;
        }

        [Fact]
        public void MainWindowShowsTheSettingsTexts()
        {
            using (frmProgramMain form = new frmProgramMain())
            {
                form.Show();
                Assert.Equal(SolutionManagerSettings.Default.ProgramMainText, form.Text);
                Assert.Equal(SolutionManagerSettings.Default.MigrationMemo, Field<Label>(form, "lblMigrationMemo").Text);
                Assert.Equal(SolutionManagerSettings.Default.MigrationSourceWarningMemo, Field<Label>(form, "lblMigrationSourceWarningMemo").Text);
                form.Hide();
            }
        }

        [Fact]
        public void MainFlowPicksSourceAndServerAndHandsTheClaimedSourceToTheRun()
        {
            string server = TestDb.NewServer();
            TestDb.Example(server, "KIS_DEMO");
            string ini = PutUserProfile();
            ListView rows = null;
            try
            {
                using (frmProgramMain form = new frmProgramMain())
                {
                    form.Show();
                    Button upgrade = Field<Button>(form, "btn_Upgrade");
                    // Without a source and a server the message stops the flow.
                    List<string> seen = WithDialogs(delegate { Field<Button>(form, "btn_Upgrade").PerformClick(); }, f => true);
                    Assert.Single(seen);
                    Assert.DoesNotContain("frmUpgrade", seen[0]);

                    // Each PerformClick blocks until its dialog closes, so the three dialogs come
                    // up one after another and each is filled on its own.
                    seen = WithDialogs(delegate
                    {
                        Field<Button>(form, "btn_SelectSourceDB").PerformClick();
                        Field<Button>(form, "btn_SelectDestServer").PerformClick();
                        upgrade.PerformClick();
                    }, f =>
                    {
                        if (f is frmSelDB)
                        {
                            Field<Control>(f, "cboSQLServer").Text = server;
                            Field<TextBox>(f, "txtDBName").Text = "KIS_DEMO";
                            Click(f, "btnOK_Click");
                        }
                        else if (f is frmDBServer)
                        {
                            Field<Control>(f, "cboSQLServer").Text = server;
                            Field<TextBox>(f, "txtSQLUsername").Text = "sa";
                            Field<TextBox>(f, "txtDataFilePath").Text = server;
                            Field<TextBox>(f, "txtLogFilePath").Text = server;
                            Click(f, "btnOK_Click");
                        }
                        else if (f is frmUpgrade)
                        {
                            // Returning false leaves the upgrade dialog open and polled until its
                            // Close button is enabled, which the test takes as the end of the run,
                            // when the log list is complete.
                            if (!Field<Button>(f, "btnClose").Enabled) return false;
                            rows = Field<ListView>(f, "lvLog");
                        }
                        return true;
                    });
                    Assert.Equal(new[] { "frmSelDB:选择源账套", "frmDBServer:服务器设置", "frmUpgrade:数据迁移" }, seen.ToArray());
                    // Both boxes read server, two colons, then the chosen name; the source text
                    // matches the key that Run stores in _DBInfos.
                    Assert.Equal(server + "::KIS_DEMO", Field<TextBox>(form, "txt_SourceDB").Text);
                    Assert.Equal(server + "::" + server, Field<TextBox>(form, "txt_DestServer").Text);
                    Assert.Equal("账套版本检查", rows.Items[0].SubItems[2].Text);
                    // frmDBServer remembers the choices it connected with.
                    IniFileReadWrite profile = new IniFileReadWrite(ini);
                    Assert.Equal(server, profile.ReadInivalue("DBSet", "ServerName"));
                    Assert.Equal("sa", profile.ReadInivalue("DBSet", "UserName"));
                    Assert.Equal(server, profile.ReadInivalue("DBSet", "DBLogPath"));
                    form.Hide();
                }
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void BrowseButtonPicksAFolderOfTheServerMachine()
        {
            string server = TestDb.NewServer();
            Directory.CreateDirectory(Path.Combine(server, "data"));
            using (frmDBServer form = new frmDBServer())
            {
                form.Show();
                Field<Control>(form, "cboSQLServer").Text = server;
                Field<TextBox>(form, "txtSQLUsername").Text = "sa";
                string drive = null;
                string[] folders = null;
                WithDialogs(delegate { Click(form, "btnDataFile_Click"); }, f =>
                {
                    // The drive is selected on load; each folder on the way is selected in turn.
                    TreeView tree = Field<TreeView>(f, "tvDir");
                    drive = tree.Nodes[0].Text;
                    TreeNode node = tree.Nodes[0];
                    // Splits the server path on '/' and finds each folder by its text under the
                    // drive node, so it assumes the temporary folder is a '/'-separated path.
                    foreach (string part in server.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        node = node.Nodes.Cast<TreeNode>().First(n => n.Text == part);
                        tree.SelectedNode = node;
                    }
                    folders = node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                    tree.SelectedNode = node.Nodes[0];
                    Click(f, "btnOK_Click");
                    return true;
                });
                Assert.StartsWith("C:[可用空间", drive);
                Assert.Equal(new[] { "data" }, folders);
                // An empty log path takes the data path.
                string picked = "C:" + server.Replace('/', '\\') + "\\data\\";
                Assert.Equal(picked, Field<TextBox>(form, "txtDataFilePath").Text);
                Assert.Equal(picked, Field<TextBox>(form, "txtLogFilePath").Text);
                // 确定 asks the server whether the picked folder is there, and takes it.
                Assert.Empty(WithDialogs(delegate { Click(form, "btnOK_Click"); }, f => true));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        private static Solution Shipped()
        {
            return frmUpgrade.LoadSolution(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Solutions", "KICV60.xml"));
        }

        private static ListView Run(string solutionFile, string server, string source)
        {
            // Migrate is called directly on a form that is never shown, and its rows are read
            // afterwards from the private log list.
            frmUpgrade form = new frmUpgrade();
            frmUpgrade.DataBaseInfo db = new frmUpgrade.DataBaseInfo();
            db.SrcDBConnectionString = source;
            db.SrcDBName = server + "::KIS_DEMO";
            // The source is registered under the same server::database name the main window shows;
            // _DBServer is the server connection string without an initial catalog.
            form._DBInfos[db.SrcDBName] = db;
            form._DBServer = "Provider=SQLOLEDB;data source=" + server + ";user id=sa;password=;";
            form.SolutionFile = solutionFile;
            // Every run these tests make is expected to stop on an error, so Migrate must return
            // false.
            Assert.False(form.Migrate());
            return Field<ListView>(form, "lvLog");
        }

        [Fact]
        public void RunShowsEveryCheckRowThenStopsBeforeOrAtTheTargetDatabase()
        {
            string server = TestDb.NewServer();
            string source = TestDb.Example(server, "KIS_DEMO");

            // The shipped solution: every check is shown, and the checks that T-SQL fails on the
            // stand-in stop the run before the target database.
            ListView rows = Run("Solutions\\KICV60.xml", server, source);
            Assert.Equal("账套版本检查", rows.Items[0].SubItems[2].Text);
            // The customer check on receivable bills warns on the example data, and the run still
            // goes past it to later checks.
            Assert.Contains(rows.Items.Cast<ListViewItem>(), r => r.SubItems[2].Text == "应收应付单据核算项目检查" && r.SubItems[1].Text == "警告");
            Assert.Equal("供应链系统是否存在虚仓的组装单", rows.Items[rows.Items.Count - 1].SubItems[2].Text);

            // With only the version check, the run goes on to the target database, which the
            // stand-in cannot create.
            Solution solution = Shipped();
            ModuleNode checks = (ModuleNode)solution.Nodes[0];
            while (checks.Nodes.Count > 1) checks.Nodes.RemoveAt(1);
            string file = Path.Combine(server, "versiononly.xml");
            // The trimmed solution is saved with the tool's own serializer, so Run loads it the
            // same way as the shipped file.
            using (StreamWriter w = new StreamWriter(file)) frmUpgrade.SolutionXmlSerializer().Serialize(w, solution);
            rows = Run(file, server, source);
            Assert.Equal(2, rows.Items.Count);
            // The target name is the source name with a KISTOAIS_ prefix, and the second row
            // records its failed creation.
            Assert.Equal("建立目标账套 KISTOAIS_KIS_DEMO", rows.Items[1].SubItems[2].Text);
            Assert.Equal("错误", rows.Items[1].SubItems[1].Text);
        }

        [Fact]
        public void CurrencyNodeOpensTheCurrencyDialogOnTheTarget()
        {
            string server = TestDb.NewServer();
            string source = TestDb.Example(server, "KIS_DEMO");
            string target = TestDb.Create(server, "KISTOAIS_KIS_DEMO", "CREATE TABLE KIS_t_Currency (FCurrencyID INTEGER, FNumber TEXT, FName TEXT, FExchangeRate REAL, FScale INTEGER);");
            Solution solution = Shipped();
            // In the shipped solution, node 1 of module 1 is the currency node; if the solution is
            // reordered, this index picks a different node.
            Node currency = ((ModuleNode)solution.Nodes[1]).Nodes[1];
            LogInfoCollection logs = new LogInfoCollection();
            bool goOn = true;
            // Every dialog except frmCurrency is closed as it comes up; frmCurrency is left to
            // close itself, so its message box is the only dialog recorded.
            List<string> seen = WithDialogs(delegate { goOn = frmUpgrade.Run(solution, currency, source, target, server, logs); }, f => f.GetType().Name != "frmCurrency");

            // Its list query uses Left(), which the stand-in cannot run: the dialog says so and
            // closes, and the node stops the run.
            Assert.Equal(new[] { "MessageBoxForm:" }, seen.ToArray());
            Assert.False(goOn);
            Assert.Equal("币别基础资料交互未完成！", logs[0].Description);
        }

        [Fact]
        public void CurrencyDialogStaysOpenUntilTheNewCodesAreDistinct()
        {
            string target = TestDb.Create(TestDb.NewServer(), "t", "CREATE TABLE KIS_t_Currency (FCurrencyID INTEGER, FNumber TEXT); INSERT INTO KIS_t_Currency VALUES (1, 'USD01'), (2, 'USD02'), (3, 'RMB');");
            using (Form form = (Form)Activator.CreateInstance(Type.GetType("KICV60Extention.frmCurrency, KICV60Extention", true)))
            {
                // Its list query uses Left(), which the stand-in cannot run: the test lists the rows itself.
                typeof(Form).GetEvent("Load").RemoveEventHandler(form, Delegate.CreateDelegate(typeof(EventHandler), form, "frmCurrency_Load"));
                // KDConect is set so that the codes checked on OK are compared with the target
                // database made above.
                form.GetType().GetProperty("KDConect").SetValue(form, new KDConnectionInfo { ConnectionString = target });
                DataTable rows = new DataTable();
                foreach (string col in new[] { "币别ID", "原币别代码", "新币别代码" }) rows.Columns.Add(col);
                rows.Rows.Add("1", "USD01", "USD");
                rows.Rows.Add("2", "USD02", "USD");
                form.Show();
                Field<DataGridView>(form, "DataGridItem").DataSource = rows;
                // A code given to an earlier row, then one that the data set has: each is refused,
                // and the dialog stays open for editing.
                foreach (string second in new[] { "usd", "RMB" })
                {
                    // usd differs from USD in the first row only in case, and RMB belongs to
                    // currency 3, which is in the table but not in the grid; both are refused.
                    rows.Rows[1][2] = second;
                    List<string> texts = new List<string>();
                    WithDialogs(delegate { Field<Button>(form, "btnOK").PerformClick(); }, f => { texts.Add(Field<string>(f, "msgbox_text")); return true; });
                    Assert.Equal(new[] { "币别代码不能重复。" }, texts.ToArray());
                    Assert.Equal(DialogResult.None, form.DialogResult);
                    Assert.True(form.Visible);
                }
                // The refused codes were not written: currency 1 keeps its old code.
                Assert.Equal("USD01", OperateData.GetDataTable(target, "SELECT FNumber FROM KIS_t_Currency WHERE FCurrencyID = 1").Rows[0][0]);
                form.Hide();
            }
        }

        [Fact]
        public void BizObjectSqlDeletesThenInsertsFromThePrefixedSourceTables()
        {
            Solution solution = new Solution();
            // The T3TOAIS prefix makes each source table read from its T3_-prefixed table, with
            // its own name as the alias.
            solution.DataBasePref = Solution.DBPREF.T3TOAIS;
            BizObject bo = new BizObject();
            bo.TargetTable = "t_Item";
            bo.DelData = 1;
            bo.DelFilter = "FItemClassID = 1";
            bo.TableRelation = "WHERE t_Org.FID = t_Emp.FOrgID";
            Table org = new Table(); org.Name = "t_Org"; bo.SourceTables.Add(org);
            Table emp = new Table(); emp.Name = "t_Emp"; bo.SourceTables.Add(emp);
            // A field takes its select expression from its FieldSource as table.field, from Sql as
            // written, from Default as a literal, or otherwise from its own name.
            Field id = new Field(); id.Name = "FItemID"; id.FieldSources.Add(new FieldSource { SourceTable = "t_Emp", SourceField = "FID" });
            Field name = new Field(); name.Name = "FName"; name.Sql = "t_Org.FName + t_Emp.FName";
            Field cls = new Field(); cls.Name = "FItemClassID"; cls.Default = "1";
            Field same = new Field(); same.Name = "FNumber";
            // MappingRule NoUsed leaves FOld out of both the column list and the select list.
            Field unused = new Field(); unused.Name = "FOld"; unused.MappingRule = "NoUsed";
            foreach (Field f in new[] { id, name, cls, same, unused }) bo.Fields.Add(f);

            // DelData 1 with DelFilter puts the DELETE first, and TableRelation is appended as
            // given after the FROM list; newlines are turned into CRLF so the comparison holds on
            // any platform.
            Assert.Equal("DELETE FROM t_Item WHERE FItemClassID = 1\r\n"
                + "INSERT INTO t_Item (FItemID, FName, FItemClassID, FNumber)\r\n"
                + "SELECT t_Emp.FID, t_Org.FName + t_Emp.FName, 1, FNumber FROM T3_t_Org t_Org, T3_t_Emp t_Emp WHERE t_Org.FID = t_Emp.FOrgID\r\n",
                frmUpgrade.GetBizObjectSql(solution, bo).Replace(Environment.NewLine, "\r\n"));
        }
    }
}
