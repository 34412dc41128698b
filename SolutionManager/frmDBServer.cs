/*
 * Shows a dialog where the user picks a SQL Server, an authentication mode and server-side folders
 * for data and log files, then checks these choices before accepting them. On load it fills the
 * fields from UserProfile.ini in the startup folder, or uses defaults when that file is missing.
 * The browse buttons first test the connection with xp_fixeddrives, then open frmDir to walk the
 * server's folders. OK validates the fields, asks the server whether each folder exists, and
 * test-opens a connection to master. Only after that succeeds does it save the settings back to
 * the ini file and close with DialogResult.OK, leaving DBServer, ServerName and the two path
 * properties for the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Kingdee.BOS.OCM.Base.WinUI;
using System.Data;
using System.IO;
using Kingdee.OCM.Solution;
using Kingdee.BOS.SystemFramework;


namespace SolutionManager
{
	/// <summary>
	/// frmDBServer 的摘要说明。
	/// </summary>
	public class frmDBServer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the ServerName setter, or by a click on OK once validation has passed.
		/// </summary>
		private string servername;
		/// <summary>
		/// Connection string with no catalog; it is assigned only in the OK handler, so it stays
		/// null until OK gets past field validation.
		/// </summary>
		private string dbServer;
		private System.Windows.Forms.GroupBox grpDB;
		private Kingdee.BOS.OCM.Base.WinUI.ServerComboBox cboSQLServer;
		private System.Windows.Forms.Label lblDestSQLServer;
		private System.Windows.Forms.TextBox txtSQLPassword;
		private System.Windows.Forms.TextBox txtSQLUsername;
		private System.Windows.Forms.Label lblDestSQLPassword;
		private System.Windows.Forms.Label lblDestSQLUsername;
		private System.Windows.Forms.RadioButton rdoSQLAuth;
		private System.Windows.Forms.RadioButton rdoWinAuth;
		private System.Windows.Forms.PictureBox picDestSQL;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;


		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox txtDataFilePath;
		private System.Windows.Forms.Label lblDataPath;
		private System.Windows.Forms.TextBox txtLogFilePath;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDataFile;
		private System.Windows.Forms.Button btnLogFile;
		#region 属性
	
		public string ServerName
		{
			get
			{
				return servername;
			}
			set
			{
				servername = value;
			}
		}

		/// <summary>
		/// Ends in ";" with no initial catalog, so the caller appends one, as this form does with
		/// "initial catalog=master;".
		/// </summary>
		public string DBServer
		{
			get
			{
				return dbServer;
			}
		}

		public string DataFilePath
		{
			get{return this.txtDataFilePath.Text.Trim();}
		}

		public string LogFilePath
		{
			get{return this.txtLogFilePath.Text.Trim();}
		}
		#endregion

		public frmDBServer()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// Ini values replace the designer defaults only when they are non-empty, so a blank entry
		/// keeps whatever the control already holds. No password is ever read or stored. Any
		/// exception is swallowed, so a bad ini file leaves the fields partly filled rather than
		/// stopping the form.
		/// </summary>
		private void GetUserSet()
		{
			try
			{
				string cInifile = System.Windows.Forms.Application.StartupPath + "\\UserProfile.ini";
				if (File.Exists(cInifile))
				{
					//读取用户默认设置
					IniFileReadWrite iniFile = new IniFileReadWrite(cInifile);
					string sServerName = iniFile.ReadInivalue("DBSet", "ServerName");
					if (sServerName.Length > 0)
					{
						this.cboSQLServer.Text = sServerName;
					}
					string sUserName = iniFile.ReadInivalue("DBSet", "UserName");
					if (sUserName.Length > 0)
					{
						this.txtSQLUsername.Text = sUserName;
					}
                    string sDataPath = iniFile.ReadInivalue("DBSet", "DBDataPath");
                    if (sDataPath.Length > 0)
                    {
                        this.txtDataFilePath.Text = sDataPath;
                    }
                    string sLogPath = iniFile.ReadInivalue("DBSet", "DBLogPath");
                    if (sLogPath.Length > 0)
                    {
                        this.txtLogFilePath.Text = sLogPath;
                    }
				}
				else
				{
					// These defaults are used only when the ini file is absent; the value "."
					// names the local server.
					this.cboSQLServer.Text = ".";
					this.txtSQLUsername.Text = "sa";
				}
			}
			catch
			{
			}
		}
		private void WriteIniFile(string servername,string username,string dbdatapath,string dblogpath)
		{
			try
			{
				string cInifile = System.Windows.Forms.Application.StartupPath + "\\UserProfile.ini";
				// The file is written only if it already exists, so a missing UserProfile.ini is
				// never created and the next load falls back to the defaults again.
				if (File.Exists(cInifile))
				{
					//写入用户默认设置
					IniFileReadWrite iniFile = new IniFileReadWrite(cInifile);
					iniFile.WriteInivalue("DBSet", "ServerName", servername);
					iniFile.WriteInivalue("DBSet", "UserName", username);
                    iniFile.WriteInivalue("DBSet", "DBDataPath", dbdatapath);
                    iniFile.WriteInivalue("DBSet", "DBLogPath", dblogpath);
				}
			}
			catch
			{
			}
		}

		private void frmDBServer_Load(object sender, System.EventArgs e)
		{
			this.cboSQLServer.ServerType=ServerType.DataServer;
			this.cboSQLServer.DomainName = SystemInformation.UserDomainName;
			this.cboSQLServer.Refresh();
			this.cboSQLServer.Focus();
			// The ini values are applied after the server combo has been configured and refreshed.
			GetUserSet();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Each check stops at the first failure, focuses the field involved and leaves the dialog
		/// open. The folder checks run before the login is tested, so with bad credentials they
		/// depend on ServerDirExists' fallback. dbServer and servername are assigned before the
		/// connection test, so a failed test still leaves them updated.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.cboSQLServer.Text.Length == 0)
			{
				MessageBox.Show("请选择服务器!","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.cboSQLServer.Focus();
				return;
			}
			// The paths are the server's: ServerDirExists asks the server.
			if(!ServerDirExists(this.txtDataFilePath.Text) || this.txtDataFilePath.Text.Length == 0)
			{
				MessageBox.Show("请选择有效的数据文件路径!","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                this.txtDataFilePath.Focus();
				return;
			}
            if (!ServerDirExists(this.txtLogFilePath.Text) || this.txtLogFilePath.Text.Length == 0)
			{
				MessageBox.Show("请选择有效的日志文件路径!","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                this.txtLogFilePath.Focus();
				return;
			}
			// A user name is required only for SQL Server authentication; with Windows
			// authentication that box is disabled and ignored.
			if (rdoSQLAuth.Checked && this.txtSQLUsername.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入用户!","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.txtSQLUsername.Focus();
				return;
			}
			
			this.dbServer = GetServer(this.cboSQLServer.Text.Trim(),this.txtSQLUsername.Text.Trim(),this.txtSQLPassword.Text.Trim(),this.rdoWinAuth.Checked);
			//记录服务器
			servername =this.cboSQLServer.Text.Trim();
			System.Data.OleDb.OleDbConnection cn = null;
			try
			{
				cn=new System.Data.OleDb.OleDbConnection();
				// The connection is opened against master only to prove that the server and login
				// work, and it is closed again in finally.
				cn.ConnectionString=dbServer + "initial catalog=master;";
				cn.Open();
			}
			catch(Exception eErr)
			{
				MessageBox.Show(eErr.Message + "\r\n请确认用户名和密码输入正确!","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			finally
			{
				if (cn != null && cn.State != ConnectionState.Closed)
				{
					cn.Close();
				}
			}
            // The settings are saved only after a successful test, so a failed login never
            // overwrites the stored defaults.
            WriteIniFile(this.cboSQLServer.Text.Trim(), this.txtSQLUsername.Text.Trim(), this.txtDataFilePath.Text.Trim(), this.txtLogFilePath.Text.Trim());
			DialogResult=DialogResult.OK;
			Close();
		}

		#region 其他方法
		/// <summary>
		/// 返回数据库连接字符串 
		/// </summary>
		/// <param name="servername">服务器名称</param>
		/// <param name="username">用户名</param>
		/// <param name="password">密码</param>
		/// <param name="WinAuth">是否使用Windows身份登录</param>
		/// <returns></returns>
		private string GetServer(string servername,string username,string password,bool WinAuth)
		{
			string auth;
			// Example with Windows authentication and server ".": the result is
			// "Provider=SQLOLEDB;data source=.;Integrated Security=SSPI;Persist Security
			// Info=False;". The trailing ";" lets callers append further keys directly.
			if(WinAuth)
				auth="Integrated Security=SSPI;Persist Security Info=False";
			else
				auth="user id=" + username + ";password="+ password;

			string serverstring="Provider=SQLOLEDB;data source="+ servername +";" + auth +";";
			return serverstring;
		}

		/// <summary>
		/// Asks the server (xp_fileexist) whether the folder is there. When the server can't be asked,
		/// e.g. on a bad login that OK's connection test then reports, the path is tested here.
		/// </summary>
		private bool ServerDirExists(string path)
		{
			KDCommand cmd = new KDCommand(DB.MSSQL);
			cmd.Connection = new KDConnection(this.GetServer(this.cboSQLServer.Text.Trim(),this.txtSQLUsername.Text.Trim(),this.txtSQLPassword.Text.Trim(),this.rdoWinAuth.Checked) + "initial catalog=master;", DB.MSSQL);
			// The path is passed as an NVarchar parameter and is not spliced into the command
			// text.
			cmd.CommandText = "master.dbo.xp_fileexist ?";
			KDParameter param = new KDParameter("@path", KDDataType.NVarchar, DB.MSSQL);
			param.Value = path;
			cmd.Parameters.Add(param);
			KDDataAdapter da = new KDDataAdapter(DB.MSSQL);
			da.SelectCommand = cmd;
			DataTable dt = new DataTable();
			try
			{
				da.Fill(dt);
			}
			catch
			{
				// Any failure of the query, including a bad login or an unreachable server, lands
				// here.
				return Directory.Exists(path);
			}
			// The second column is "File is a Directory".
			return Convert.ToInt32(dt.Rows[0][1]) == 1;
		}
		#endregion

		/// <summary>
		/// Only this radio button has a handler; because the two options share a group, choosing
		/// SQL authentication unchecks this one and fires the same event, which re-enables the
		/// boxes.
		/// </summary>
		private void rdoWinAuth_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoWinAuth.Checked)
			{
				this.txtSQLPassword.Enabled=false;
				this.txtSQLUsername.Enabled=false;
			}
			else
			{
				this.txtSQLPassword.Enabled=true;
				this.txtSQLUsername.Enabled=true;
			}
		}

		private void btnDataFile_Click(object sender, System.EventArgs e)
		{
            this.GetDir(this.txtDataFilePath);
            // A newly chosen data folder is copied into the log path only while the log path is
            // empty, so a log path the user has already set is kept.
            if (this.txtLogFilePath.Text.Length == 0)
            {
                this.txtLogFilePath.Text = this.txtDataFilePath.Text;
            }
		}

		private void btnLogFile_Click(object sender, System.EventArgs e)
		{
            this.GetDir(this.txtLogFilePath);
		}
		/// <summary>
		/// Shows frmDir for the current server and writes the chosen folder into tb, but only if
		/// the user confirms with OK. It repeats the OK handler's server and user checks because
		/// browsing needs a working login.
		/// </summary>
		private void GetDir(TextBox tb)
		{
			if (this.cboSQLServer.Text.Length == 0)
			{
				MessageBox.Show("请选择服务器!","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.cboSQLServer.Focus();
				return;
			}
			if (rdoSQLAuth.Checked && this.txtSQLUsername.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入用户!","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				this.txtSQLUsername.Focus();
				return;
			}
			frmDir fDir = new frmDir();
			fDir.Caption = this.cboSQLServer.Text.Trim();
			// This string uses the same format as GetServer plus the master catalog, and it is
			// what frmDir uses for all of its queries.
			string ConnString = this.GetServer(this.cboSQLServer.Text.Trim(),this.txtSQLUsername.Text.Trim(),this.txtSQLPassword.Text.Trim(),this.rdoWinAuth.Checked) + "initial catalog=Master;";
			try
			{
				string strSql = "master.dbo.xp_fixeddrives";
				// The result is discarded. The call only proves that the server answers before the
				// browser opens, so a bad login is reported here rather than inside frmDir.
				OperateData.GetDataTable(ConnString, strSql);
			}
			catch(System.Exception eErr)
			{
				MessageBox.Show(eErr.Message,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				fDir.Dispose();
				return;
			}
			fDir.ConnString=ConnString;
			fDir.ShowDialog();
			if (fDir.DialogResult== DialogResult.OK)
			{
				tb.Text = fDir.SelectedPath;
			}
			fDir.Dispose();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDBServer));
			this.grpDB = new System.Windows.Forms.GroupBox();
			this.btnLogFile = new System.Windows.Forms.Button();
			this.btnDataFile = new System.Windows.Forms.Button();
			this.txtLogFilePath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDataFilePath = new System.Windows.Forms.TextBox();
			this.lblDataPath = new System.Windows.Forms.Label();
			this.cboSQLServer = new Kingdee.BOS.OCM.Base.WinUI.ServerComboBox();
			this.lblDestSQLServer = new System.Windows.Forms.Label();
			this.txtSQLPassword = new System.Windows.Forms.TextBox();
			this.txtSQLUsername = new System.Windows.Forms.TextBox();
			this.lblDestSQLPassword = new System.Windows.Forms.Label();
			this.lblDestSQLUsername = new System.Windows.Forms.Label();
			this.rdoSQLAuth = new System.Windows.Forms.RadioButton();
			this.rdoWinAuth = new System.Windows.Forms.RadioButton();
			this.picDestSQL = new System.Windows.Forms.PictureBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpDB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picDestSQL)).BeginInit();
			this.SuspendLayout();
			// 
			// grpDB
			// 
			this.grpDB.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.grpDB.Controls.Add(this.btnLogFile);
			this.grpDB.Controls.Add(this.btnDataFile);
			this.grpDB.Controls.Add(this.txtLogFilePath);
			this.grpDB.Controls.Add(this.label1);
			this.grpDB.Controls.Add(this.txtDataFilePath);
			this.grpDB.Controls.Add(this.lblDataPath);
			this.grpDB.Controls.Add(this.cboSQLServer);
			this.grpDB.Controls.Add(this.lblDestSQLServer);
			this.grpDB.Controls.Add(this.txtSQLPassword);
			this.grpDB.Controls.Add(this.txtSQLUsername);
			this.grpDB.Controls.Add(this.lblDestSQLPassword);
			this.grpDB.Controls.Add(this.lblDestSQLUsername);
			this.grpDB.Controls.Add(this.rdoSQLAuth);
			this.grpDB.Controls.Add(this.rdoWinAuth);
			this.grpDB.Controls.Add(this.picDestSQL);
			this.grpDB.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpDB.Location = new System.Drawing.Point(0, 0);
			this.grpDB.Name = "grpDB";
			this.grpDB.Size = new System.Drawing.Size(374, 260);
			this.grpDB.TabIndex = 21;
			this.grpDB.TabStop = false;
			// 
			// btnLogFile
			// 
			this.btnLogFile.Location = new System.Drawing.Point(326, 222);
			this.btnLogFile.Name = "btnLogFile";
			this.btnLogFile.Size = new System.Drawing.Size(18, 18);
			this.btnLogFile.TabIndex = 44;
			this.btnLogFile.Text = ">";
			this.btnLogFile.UseVisualStyleBackColor = true;
			this.btnLogFile.Click += new System.EventHandler(this.btnLogFile_Click);
			// 
			// btnDataFile
			// 
			this.btnDataFile.Location = new System.Drawing.Point(326, 194);
			this.btnDataFile.Name = "btnDataFile";
			this.btnDataFile.Size = new System.Drawing.Size(18, 18);
			this.btnDataFile.TabIndex = 43;
			this.btnDataFile.Text = ">";
			this.btnDataFile.UseVisualStyleBackColor = true;
			this.btnDataFile.Click += new System.EventHandler(this.btnDataFile_Click);
			// 
			// txtLogFilePath
			// 
			this.txtLogFilePath.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtLogFilePath.Location = new System.Drawing.Point(128, 220);
			this.txtLogFilePath.Name = "txtLogFilePath";
			this.txtLogFilePath.Size = new System.Drawing.Size(196, 21);
			this.txtLogFilePath.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(22, 224);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 12);
			this.label1.TabIndex = 42;
			this.label1.Text = "日志文件路径(&L):";
			// 
			// txtDataFilePath
			// 
			this.txtDataFilePath.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtDataFilePath.Location = new System.Drawing.Point(128, 193);
			this.txtDataFilePath.Name = "txtDataFilePath";
			this.txtDataFilePath.Size = new System.Drawing.Size(196, 21);
			this.txtDataFilePath.TabIndex = 4;
			// 
			// lblDataPath
			// 
			this.lblDataPath.AutoSize = true;
			this.lblDataPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDataPath.Location = new System.Drawing.Point(22, 197);
			this.lblDataPath.Name = "lblDataPath";
			this.lblDataPath.Size = new System.Drawing.Size(101, 12);
			this.lblDataPath.TabIndex = 40;
			this.lblDataPath.Text = "数据文件路径(&P):";
			// 
			// cboSQLServer
			// 
			this.cboSQLServer.AutoRefresh = false;
			this.cboSQLServer.DomainName = null;
			this.cboSQLServer.FormattingEnabled = true;
			this.cboSQLServer.Location = new System.Drawing.Point(127, 42);
			this.cboSQLServer.Name = "cboSQLServer";
			this.cboSQLServer.ServerType = default(Kingdee.BOS.OCM.Base.WinUI.ServerType);
			this.cboSQLServer.Size = new System.Drawing.Size(217, 20);
			this.cboSQLServer.TabIndex = 1;
			// 
			// lblDestSQLServer
			// 
			this.lblDestSQLServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDestSQLServer.Location = new System.Drawing.Point(45, 46);
			this.lblDestSQLServer.Name = "lblDestSQLServer";
			this.lblDestSQLServer.Size = new System.Drawing.Size(88, 16);
			this.lblDestSQLServer.TabIndex = 36;
			this.lblDestSQLServer.Text = "服务器(&S):";
			// 
			// txtSQLPassword
			// 
			this.txtSQLPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtSQLPassword.Location = new System.Drawing.Point(128, 157);
			this.txtSQLPassword.Name = "txtSQLPassword";
			this.txtSQLPassword.PasswordChar = '*';
			this.txtSQLPassword.Size = new System.Drawing.Size(216, 21);
			this.txtSQLPassword.TabIndex = 3;
			// 
			// txtSQLUsername
			// 
			this.txtSQLUsername.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.txtSQLUsername.Location = new System.Drawing.Point(128, 129);
			this.txtSQLUsername.Name = "txtSQLUsername";
			this.txtSQLUsername.Size = new System.Drawing.Size(216, 21);
			this.txtSQLUsername.TabIndex = 2;
			// 
			// lblDestSQLPassword
			// 
			this.lblDestSQLPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDestSQLPassword.Location = new System.Drawing.Point(22, 161);
			this.lblDestSQLPassword.Name = "lblDestSQLPassword";
			this.lblDestSQLPassword.Size = new System.Drawing.Size(84, 20);
			this.lblDestSQLPassword.TabIndex = 34;
			this.lblDestSQLPassword.Text = "密码(&P):";
			// 
			// lblDestSQLUsername
			// 
			this.lblDestSQLUsername.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDestSQLUsername.Location = new System.Drawing.Point(22, 133);
			this.lblDestSQLUsername.Name = "lblDestSQLUsername";
			this.lblDestSQLUsername.Size = new System.Drawing.Size(84, 16);
			this.lblDestSQLUsername.TabIndex = 33;
			this.lblDestSQLUsername.Text = "用户名(&U):";
			// 
			// rdoSQLAuth
			// 
			this.rdoSQLAuth.Checked = true;
			this.rdoSQLAuth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdoSQLAuth.Location = new System.Drawing.Point(22, 103);
			this.rdoSQLAuth.Name = "rdoSQLAuth";
			this.rdoSQLAuth.Size = new System.Drawing.Size(208, 20);
			this.rdoSQLAuth.TabIndex = 31;
			this.rdoSQLAuth.TabStop = true;
			this.rdoSQLAuth.Text = "使用SQL Server 身份验证(&Q)";
			// 
			// rdoWinAuth
			// 
			this.rdoWinAuth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdoWinAuth.Location = new System.Drawing.Point(22, 79);
			this.rdoWinAuth.Name = "rdoWinAuth";
			this.rdoWinAuth.Size = new System.Drawing.Size(208, 20);
			this.rdoWinAuth.TabIndex = 29;
			this.rdoWinAuth.Text = "使用Windows身份验证(&W)";
			this.rdoWinAuth.CheckedChanged += new System.EventHandler(this.rdoWinAuth_CheckedChanged);
			// 
			// picDestSQL
			// 
			this.picDestSQL.Image = ((System.Drawing.Image)(resources.GetObject("picDestSQL.Image")));
			this.picDestSQL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picDestSQL.Location = new System.Drawing.Point(22, 35);
			this.picDestSQL.Name = "picDestSQL";
			this.picDestSQL.Size = new System.Drawing.Size(17, 27);
			this.picDestSQL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picDestSQL.TabIndex = 25;
			this.picDestSQL.TabStop = false;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(219, 266);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 22);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "确定(&O)";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(299, 266);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 22);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmDBServer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(374, 290);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpDB);
			this.Name = "frmDBServer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "服务器设置";
			this.Load += new System.EventHandler(this.frmDBServer_Load);
			this.grpDB.ResumeLayout(false);
			this.grpDB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picDestSQL)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
