/*
 * Runs the main window of a migration tool. Two dialogs fill read-only text boxes with the chosen
 * source database and target server. Upgrade then reads plugin settings from UserProfile.ini,
 * loads each configured assembly by reflection and calls its named one-parameter method with the
 * source connection string. The first section whose returned LogInfoCollection holds an entry with
 * a FailStatus other than Continue supplies SolutionFile and SQLSrvPath. Those values, with the
 * stored database and server fields, go to a modal frmUpgrade, so both selections must be made
 * before Upgrade can proceed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Specialized;
using Kingdee.OCM.Solution;

namespace SolutionManager
{
	public class frmProgramMain : Form
	{
		private GroupBox grpPic;

		private Panel panel2;

		private PictureBox pictureBox2;

		private Panel panel1;

		private PictureBox picTop;

		private Panel panel3;

		private Label lblMigrationMemo;

		private TextBox txt_DestServer;

		private Label lbl_DestServer;

		private TextBox txt_SourceDB;

		private Label lbl_SourceDB;

		private Button btn_Upgrade;

		private Button btn_SelectDestServer;

		private Button btn_SelectSourceDB;

		private Label lblMigrationSourceWarningMemo;

		public frmProgramMain()
		{
			InitializeComponent();
		}

		#region 自定义变量
 
		/// <summary>
		/// Keyed by SrcDBName and handed to frmUpgrade; SelectSourceDB replaces it on each
		/// confirmed choice, so it holds at most one entry.
		/// </summary>
		Dictionary<string, frmUpgrade.DataBaseInfo> DBInfos = new Dictionary<string, frmUpgrade.DataBaseInfo>();

		/// <summary>
		/// Set, together with SQLSrvPath, only when Upgrade finds a matching plugin section.
		/// </summary>
		string SolutionFile = string.Empty;

		string SQLSrvPath = string.Empty;

		/// <summary>
		/// Its connection string is the single argument passed to every plugin method tried.
		/// </summary>
		frmUpgrade.DataBaseInfo CurDB = new frmUpgrade.DataBaseInfo();

		/// <summary>
		/// These four fields are set together from frmDBServer when that dialog returns OK.
		/// </summary>
		string ServerName = string.Empty;

		string DBServer = string.Empty;

		string DataFilePath = string.Empty;

		string LogFilePath = string.Empty;
		#endregion

		#region  事件
		private void btn_Click(object sender, EventArgs e)
		{
			Button btn = (Button)sender;
			// All three buttons are wired to this handler, so it dispatches on the control name;
			// an unmatched name does nothing.
			switch (btn.Name.ToUpper())
			{
				case "BTN_SELECTSOURCEDB": SelectSourceDB(); break;
				case "BTN_SELECTDESTSERVER": SelectDestServer(); break;
				case "BTN_UPGRADE": Upgrade(); break;
			}
		}

		private void SelectSourceDB()
		{
			frmSelDB dlg = new frmSelDB();
			dlg.ShowDialog(this);
			if (dlg.DialogResult == DialogResult.OK)
			{
				// A fresh dictionary drops any earlier selection instead of adding to it.
				DBInfos = new Dictionary<string, frmUpgrade.DataBaseInfo>();
				frmUpgrade.DataBaseInfo dbInfo = new frmUpgrade.DataBaseInfo();
				dbInfo.SrcDbType = dlg.DBType;
				dbInfo.SrcDBConnectionString = dlg.CnnString;
				dbInfo.SrcDBName = dlg.DBSrvNameAndDBName;
				CurDB = dbInfo;
				DBInfos[dbInfo.SrcDBName] = dbInfo;
				txt_SourceDB.Text = dbInfo.SrcDBName;
			}
			dlg.Dispose();
		}

		private void SelectDestServer()
		{
			frmDBServer dlg = new frmDBServer();
			dlg.ShowDialog();
			if (dlg.DialogResult == DialogResult.OK)
			{
				ServerName = dlg.ServerName;
				DBServer = dlg.DBServer;
				DataFilePath = dlg.DataFilePath;
				LogFilePath = dlg.LogFilePath;
				// Shown as server::datafilepath; Upgrade only checks that this text is non-empty.
				txt_DestServer.Text = dlg.ServerName + "::" + dlg.DataFilePath;
			}
			dlg.Dispose();
		}

		private void Upgrade()
		{
			// Both boxes are read-only, so they are non-empty only after the matching dialog
			// returned OK.
			if (string.IsNullOrEmpty(txt_SourceDB.Text.Trim()) || string.IsNullOrEmpty(txt_DestServer.Text.Trim()))
			{
				MessageBox.Show(this, "源账套及目标服务器不能为空，请选择！", "金蝶提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				string iniFilePath = Application.StartupPath + "\\UserProfile.ini";
				IniFileReadWrite iniFileRW = new IniFileReadWrite(iniFilePath);
				StringCollection iniCollection = new StringCollection();
				// The key names of UPDATEPATH are collected; each key's value names another
				// section that holds DllName, ClassName, FunctionName, SolutionFile and
				// SQLSrvPath.
				iniFileRW.ReadSection("UPDATEPATH", iniCollection);
				string[] pathSection = new string[iniCollection.Count];
				iniCollection.CopyTo(pathSection, 0);

				bool bFindHandler = false;
				for (int i = 0; i < pathSection.Length; i++)
				{
					Console.WriteLine(" [{0}] {1}", i, pathSection[i]);
					string pathValue = iniFileRW.ReadInivalue("UPDATEPATH", pathSection[i]);
					string tmpdllName = iniFileRW.ReadInivalue(pathValue, "DllName");
					string tmpClassName = iniFileRW.ReadInivalue(pathValue, "ClassName");
					string tmpfunctionName = iniFileRW.ReadInivalue(pathValue, "FunctionName");
					string tmpSolution = iniFileRW.ReadInivalue(pathValue, "SolutionFile");
					string tmpSQLSrvPath = iniFileRW.ReadInivalue(pathValue, "SQLSrvPath");
					// SQLSrvPath is not required here and may pass on empty.
					if (string.IsNullOrEmpty(tmpdllName)
						|| string.IsNullOrEmpty(tmpClassName)
						|| string.IsNullOrEmpty(tmpfunctionName)
						|| string.IsNullOrEmpty(tmpSolution)
						)
					{
						continue;
					}

					Assembly pluginAssembly = Assembly.Load(tmpdllName);
					// With throwOnError true, a wrong class name, like a failed Assembly.Load,
					// throws to the catch and ends the whole search rather than skipping this
					// section.
					Type pluginType = pluginAssembly.GetType(tmpClassName, true);

					MethodInfo[] methods = pluginType.GetMethods();
					foreach (MethodInfo method in methods)
					{
						// Names match case-insensitively; if the first match lacks exactly one
						// parameter, the break leaves this type, so later overloads are not tried.
						if (string.Compare(method.Name, tmpfunctionName, true) == 0)//插件的真实调用方法
						{
							ParameterInfo[] paramInfos = method.GetParameters();
							if (paramInfos.Length != 1)
							{
								break;
							}
							object[] args = new object[1];
							// Get the set of parameter conversions.
							for (int j = 0; j < 1; ++j)
							{
								// Throws when the connection string cannot be converted to the
								// parameter type.
								args[j] = Convert.ChangeType(CurDB.SrcDBConnectionString, paramInfos[j].ParameterType);
							}

							object plugin = null;
							// Instance methods need a public parameterless constructor; static
							// ones are invoked with a null target.
							if (!method.IsStatic)
							{
								plugin = Activator.CreateInstance(pluginType);
							}
							object result = method.Invoke(plugin, args);

							// A result of any other type is ignored and the search moves on.
							LogInfoCollection logInfos = result as LogInfoCollection;
							if (logInfos != null)
							{
								foreach (LogInfo logInfo in logInfos)
								{
									// One entry other than Continue is enough to select this
									// section's settings.
									if (logInfo.FailStatus != OnFailStauts.Continue)
									{
										SolutionFile = tmpSolution;
										SQLSrvPath = tmpSQLSrvPath;
										bFindHandler = true;

										break;
									}
								}

							}
						}
						if (bFindHandler)
							break;
					}
					if (bFindHandler)
					{
						break;
					}
				}
				if (!bFindHandler)
				{
					MessageBox.Show(this, "迁移失败!\r\n\r\n源账套不在本迁移工具支持范围内，或配置文件有错误，请重新选择源账套。", "金蝶提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				// The fields gathered by both dialogs and the chosen plugin section are passed
				// before the modal display.
				frmUpgrade frm = new frmUpgrade();
				frm._DBInfos = DBInfos;
				frm._ServerName = ServerName;
				frm._DBServer = DBServer;
				frm._DBDataFilePath = DataFilePath;
				frm._DBLogFilePath = LogFilePath;
				// 新增，自动识别账套对应解决方案、以及参数化配置
				frm.SolutionFile = SolutionFile;
				frm.SQLSrvPath = SQLSrvPath;

				frm.ShowDialog();
				frm.Dispose();
			}
			catch (Exception ex)
			{
				// Covers ini reading, reflection, plugin exceptions and frmUpgrade itself.
				MessageBox.Show(this, "迁移失败！\r\n\r\n" + ex.Message, "金蝶提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void frmProgramMain_Load(object sender, EventArgs e)
		{
			this.Text = SolutionManagerSettings.Default.ProgramMainText;
			// The logo resource name is KIS_logo followed by the configured index; if none is
			// found, the designer image stays.
			Bitmap logo = (Bitmap)SolutionManager.Properties.Resources.ResourceManager.GetObject(string.Format("KIS_logo{0}", SolutionManagerSettings.Default.KISLogoIndex));
			if (logo != null)
			{
				picTop.Image = logo;
			}
			lblMigrationMemo.Text = SolutionManagerSettings.Default.MigrationMemo;
			lblMigrationSourceWarningMemo.Text = SolutionManagerSettings.Default.MigrationSourceWarningMemo;
		}

		private void frmProgramMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// No is the default button, and anything but Yes cancels the close.
			DialogResult rs = MessageBox.Show(this, "是否退出迁移工具处理？", "金蝶提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button2);
			if (rs == DialogResult.Yes)
			{
			}
			else
			{
				e.Cancel = true;
			}
		}
		#endregion

		/// <summary>
		/// Windows 窗体设计器支持所必需的
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region 自动生成
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgramMain));
			this.grpPic = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.picTop = new System.Windows.Forms.PictureBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblMigrationSourceWarningMemo = new System.Windows.Forms.Label();
			this.lblMigrationMemo = new System.Windows.Forms.Label();
			this.txt_DestServer = new System.Windows.Forms.TextBox();
			this.lbl_DestServer = new System.Windows.Forms.Label();
			this.txt_SourceDB = new System.Windows.Forms.TextBox();
			this.lbl_SourceDB = new System.Windows.Forms.Label();
			this.btn_Upgrade = new System.Windows.Forms.Button();
			this.btn_SelectDestServer = new System.Windows.Forms.Button();
			this.btn_SelectSourceDB = new System.Windows.Forms.Button();
			this.grpPic.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.picTop)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpPic
			// 
			this.grpPic.Controls.Add(this.panel2);
			this.grpPic.Controls.Add(this.panel1);
			this.grpPic.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpPic.Location = new System.Drawing.Point(0, 0);
			this.grpPic.Name = "grpPic";
			this.grpPic.Size = new System.Drawing.Size(825, 82);
			this.grpPic.TabIndex = 9;
			this.grpPic.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.pictureBox2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(422, 17);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(400, 62);
			this.panel2.TabIndex = 10;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox2.Image = global::SolutionManager.Properties.Resources.logo_02;
			this.pictureBox2.Location = new System.Drawing.Point(0, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(400, 62);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.picTop);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(3, 17);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(419, 62);
			this.panel1.TabIndex = 9;
			// 
			// picTop
			// 
			this.picTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picTop.Image = global::SolutionManager.Properties.Resources.T3_logo;
			this.picTop.Location = new System.Drawing.Point(0, 0);
			this.picTop.Name = "picTop";
			this.picTop.Size = new System.Drawing.Size(419, 62);
			this.picTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picTop.TabIndex = 9;
			this.picTop.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblMigrationSourceWarningMemo);
			this.panel3.Controls.Add(this.lblMigrationMemo);
			this.panel3.Controls.Add(this.txt_DestServer);
			this.panel3.Controls.Add(this.lbl_DestServer);
			this.panel3.Controls.Add(this.txt_SourceDB);
			this.panel3.Controls.Add(this.lbl_SourceDB);
			this.panel3.Controls.Add(this.btn_Upgrade);
			this.panel3.Controls.Add(this.btn_SelectDestServer);
			this.panel3.Controls.Add(this.btn_SelectSourceDB);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 82);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(825, 490);
			this.panel3.TabIndex = 11;
			// 
			// lblMigrationSourceWarningMemo
			// 
			this.lblMigrationSourceWarningMemo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
			this.lblMigrationSourceWarningMemo.ForeColor = System.Drawing.Color.Red;
			this.lblMigrationSourceWarningMemo.Location = new System.Drawing.Point(149, 393);
			this.lblMigrationSourceWarningMemo.Name = "lblMigrationSourceWarningMemo";
			this.lblMigrationSourceWarningMemo.Size = new System.Drawing.Size(570, 88);
			this.lblMigrationSourceWarningMemo.TabIndex = 19;
			// 
			// lblMigrationMemo
			// 
			this.lblMigrationMemo.Location = new System.Drawing.Point(149, 146);
			this.lblMigrationMemo.Name = "lblMigrationMemo";
			this.lblMigrationMemo.Size = new System.Drawing.Size(570, 238);
			this.lblMigrationMemo.TabIndex = 18;
			this.lblMigrationMemo.Text = "迁移说明：";
			// 
			// txt_DestServer
			// 
			this.txt_DestServer.Location = new System.Drawing.Point(253, 62);
			this.txt_DestServer.Name = "txt_DestServer";
			this.txt_DestServer.ReadOnly = true;
			this.txt_DestServer.Size = new System.Drawing.Size(229, 21);
			this.txt_DestServer.TabIndex = 17;
			// 
			// lbl_DestServer
			// 
			this.lbl_DestServer.AutoSize = true;
			this.lbl_DestServer.Location = new System.Drawing.Point(168, 62);
			this.lbl_DestServer.Name = "lbl_DestServer";
			this.lbl_DestServer.Size = new System.Drawing.Size(71, 12);
			this.lbl_DestServer.TabIndex = 16;
			this.lbl_DestServer.Text = "目标服务器:";
			// 
			// txt_SourceDB
			// 
			this.txt_SourceDB.Location = new System.Drawing.Point(253, 21);
			this.txt_SourceDB.Name = "txt_SourceDB";
			this.txt_SourceDB.ReadOnly = true;
			this.txt_SourceDB.Size = new System.Drawing.Size(229, 21);
			this.txt_SourceDB.TabIndex = 15;
			// 
			// lbl_SourceDB
			// 
			this.lbl_SourceDB.AutoSize = true;
			this.lbl_SourceDB.Location = new System.Drawing.Point(168, 21);
			this.lbl_SourceDB.Name = "lbl_SourceDB";
			this.lbl_SourceDB.Size = new System.Drawing.Size(47, 12);
			this.lbl_SourceDB.TabIndex = 14;
			this.lbl_SourceDB.Text = "源账套:";
			// 
			// btn_Upgrade
			// 
			this.btn_Upgrade.Location = new System.Drawing.Point(504, 102);
			this.btn_Upgrade.Name = "btn_Upgrade";
			this.btn_Upgrade.Size = new System.Drawing.Size(75, 32);
			this.btn_Upgrade.TabIndex = 13;
			this.btn_Upgrade.Text = "确定";
			this.btn_Upgrade.UseVisualStyleBackColor = true;
			this.btn_Upgrade.Click += new System.EventHandler(this.btn_Click);
			// 
			// btn_SelectDestServer
			// 
			this.btn_SelectDestServer.Location = new System.Drawing.Point(504, 62);
			this.btn_SelectDestServer.Name = "btn_SelectDestServer";
			this.btn_SelectDestServer.Size = new System.Drawing.Size(75, 25);
			this.btn_SelectDestServer.TabIndex = 12;
			this.btn_SelectDestServer.Text = "选择";
			this.btn_SelectDestServer.UseVisualStyleBackColor = true;
			this.btn_SelectDestServer.Click += new System.EventHandler(this.btn_Click);
			// 
			// btn_SelectSourceDB
			// 
			this.btn_SelectSourceDB.Location = new System.Drawing.Point(504, 18);
			this.btn_SelectSourceDB.Name = "btn_SelectSourceDB";
			this.btn_SelectSourceDB.Size = new System.Drawing.Size(75, 25);
			this.btn_SelectSourceDB.TabIndex = 11;
			this.btn_SelectSourceDB.Text = "选择";
			this.btn_SelectSourceDB.UseVisualStyleBackColor = true;
			this.btn_SelectSourceDB.Click += new System.EventHandler(this.btn_Click);
			// 
			// frmProgramMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(825, 572);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.grpPic);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProgramMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmProgramMain";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProgramMain_FormClosing);
			this.Load += new System.EventHandler(this.frmProgramMain_Load);
			this.grpPic.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.pictureBox2)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.picTop)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
