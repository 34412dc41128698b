/*
 * A dialog that collects a source SQL Server database and checks that it can be reached before
 * accepting it. On OK, btnOK_Click validates the inputs, builds an OLE DB connection string, and
 * opens and closes a test connection. Only after that does it store CnnString and
 * DBSrvNameAndDBName and close with OK; on any failure the dialog stays open. The authentication
 * radio buttons decide whether the user name and password are used.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Kingdee.BOS.OCM.Base.WinUI;
using Kingdee.OCM.Solution;

namespace SolutionManager
{
	/// <summary>
	/// 选择源账套：服务器、身份验证方式、用户、密码和账套数据库。确定时先测试连接。
	/// </summary>
	public class frmSelDB : System.Windows.Forms.Form
	{
		private string cnnString = string.Empty;
		private string dbSrvNameAndDBName = string.Empty;
		private ServerComboBox cboSQLServer;
		private Label lblServer;
		private RadioButton rdoWinAuth;
		private RadioButton rdoSQLAuth;
		private Label lblUsername;
		private TextBox txtSQLUsername;
		private Label lblPassword;
		private TextBox txtSQLPassword;
		private Label lblDBName;
		private TextBox txtDBName;
		private Button btnOK;
		private Button btnCancel;

		#region 属性
		public DatabaseType DBType
		{
			// Fixed to SQL Server; the dialog offers no other kind.
			get { return DatabaseType.SQLSERVER; }
		}

		/// <summary>
		/// 与 frmDBServer 同样形式的连接串，带 initial catalog。
		/// </summary>
		public string CnnString
		{
			get { return cnnString; }
		}

		/// <summary>
		/// 服务器名::账套数据库名
		/// </summary>
		public string DBSrvNameAndDBName
		{
			get { return dbSrvNameAndDBName; }
		}
		#endregion

		public frmSelDB()
		{
			InitializeComponent();
		}

		private void frmSelDB_Load(object sender, EventArgs e)
		{
			// Default server "." (the local machine) and user sa; the user can overwrite both.
			this.cboSQLServer.ServerType = ServerType.DataServer;
			this.cboSQLServer.DomainName = SystemInformation.UserDomainName;
			this.cboSQLServer.Text = ".";
			this.txtSQLUsername.Text = "sa";
		}

		private void rdoWinAuth_CheckedChanged(object sender, EventArgs e)
		{
			// With Windows authentication these fields are disabled, and btnOK_Click ignores them.
			this.txtSQLUsername.Enabled = !rdoWinAuth.Checked;
			this.txtSQLPassword.Enabled = !rdoWinAuth.Checked;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.cboSQLServer.Text.Trim().Length == 0)
			{
				MessageBox.Show("请选择服务器!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.cboSQLServer.Focus();
				return;
			}
			// The user name is required only for SQL authentication; an empty password is
			// accepted.
			if (rdoSQLAuth.Checked && this.txtSQLUsername.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入用户!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtSQLUsername.Focus();
				return;
			}
			if (this.txtDBName.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入账套数据库!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtDBName.Focus();
				return;
			}
			// With SQL authentication the user id and password are written into the connection
			// string itself, and CnnString returns that string.
			string auth = rdoWinAuth.Checked ? "Integrated Security=SSPI;Persist Security Info=False"
				: "user id=" + this.txtSQLUsername.Text.Trim() + ";password=" + this.txtSQLPassword.Text.Trim();
			// Example: server ".", user sa, password x and database AIS1 give
			// "Provider=SQLOLEDB;data source=.;user id=sa;password=x;initial catalog=AIS1;".
			string connString = "Provider=SQLOLEDB;data source=" + this.cboSQLServer.Text.Trim() + ";" + auth + ";initial catalog=" + this.txtDBName.Text.Trim() + ";";
			System.Data.OleDb.OleDbConnection cn = null;
			try
			{
				cn = new System.Data.OleDb.OleDbConnection();
				cn.ConnectionString = connString;
				cn.Open();
			}
			catch (Exception eErr)
			{
				MessageBox.Show(eErr.Message + "\r\n请确认服务器、用户名、密码和账套数据库输入正确!", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			finally
			{
				// Runs whether Open succeeded or threw, including when the catch block returns.
				if (cn != null && cn.State != ConnectionState.Closed)
				{
					cn.Close();
				}
			}
			// The outputs are set only after a successful test, so they stay empty when the dialog
			// is cancelled or the test fails.
			cnnString = connString;
			// For example ".::AIS1".
			dbSrvNameAndDBName = this.cboSQLServer.Text.Trim() + "::" + this.txtDBName.Text.Trim();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			this.lblServer = new Label();
			this.cboSQLServer = new ServerComboBox();
			this.rdoWinAuth = new RadioButton();
			this.rdoSQLAuth = new RadioButton();
			this.lblUsername = new Label();
			this.txtSQLUsername = new TextBox();
			this.lblPassword = new Label();
			this.txtSQLPassword = new TextBox();
			this.lblDBName = new Label();
			this.txtDBName = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblServer.Location = new Point(22, 20);
			this.lblServer.Size = new Size(84, 20);
			this.lblServer.Text = "服务器(&S):";
			this.cboSQLServer.Location = new Point(110, 17);
			this.cboSQLServer.Size = new Size(230, 20);
			this.cboSQLServer.Name = "cboSQLServer";
			this.rdoWinAuth.Location = new Point(22, 50);
			this.rdoWinAuth.Size = new Size(250, 20);
			this.rdoWinAuth.Text = "使用Windows身份验证(&W)";
			this.rdoWinAuth.CheckedChanged += new EventHandler(this.rdoWinAuth_CheckedChanged);
			this.rdoSQLAuth.Location = new Point(22, 74);
			this.rdoSQLAuth.Size = new Size(250, 20);
			this.rdoSQLAuth.Text = "使用SQL Server 身份验证(&Q)";
			this.rdoSQLAuth.Checked = true;
			this.lblUsername.Location = new Point(22, 106);
			this.lblUsername.Size = new Size(84, 20);
			this.lblUsername.Text = "用户名(&U):";
			this.txtSQLUsername.Location = new Point(110, 103);
			this.txtSQLUsername.Size = new Size(230, 20);
			this.txtSQLUsername.Name = "txtSQLUsername";
			this.lblPassword.Location = new Point(22, 134);
			this.lblPassword.Size = new Size(84, 20);
			this.lblPassword.Text = "密码(&P):";
			this.txtSQLPassword.Location = new Point(110, 131);
			this.txtSQLPassword.Size = new Size(230, 20);
			this.txtSQLPassword.PasswordChar = '*';
			this.txtSQLPassword.Name = "txtSQLPassword";
			this.lblDBName.Location = new Point(22, 162);
			this.lblDBName.Size = new Size(84, 20);
			this.lblDBName.Text = "账套数据库(&D):";
			this.txtDBName.Location = new Point(110, 159);
			this.txtDBName.Size = new Size(230, 20);
			this.txtDBName.Name = "txtDBName";
			this.btnOK.Location = new Point(184, 200);
			this.btnOK.Size = new Size(75, 22);
			this.btnOK.Text = "确定(&O)";
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new Point(265, 200);
			this.btnCancel.Size = new Size(75, 22);
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(364, 236);
			this.Controls.AddRange(new Control[] { this.lblServer, this.cboSQLServer, this.rdoWinAuth, this.rdoSQLAuth,
				this.lblUsername, this.txtSQLUsername, this.lblPassword, this.txtSQLPassword, this.lblDBName, this.txtDBName,
				this.btnOK, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelDB";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "选择源账套";
			this.Load += new EventHandler(this.frmSelDB_Load);
			this.ResumeLayout(false);
		}
	}
}
