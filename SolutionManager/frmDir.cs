/*
 * Browses the folders of a SQL Server machine through the server itself rather than the local
 * disk. When it loads, it lists the drives returned by xp_fixeddrives as root nodes. When a node
 * is selected, it fetches that node's immediate subfolders with xp_dirtree and shows the node's
 * full path. The caller must set ConnString before ShowDialog, and reads SelectedPath after the
 * dialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Kingdee.BOS.OCM.Base.WinUI;
using Kingdee.OCM.Solution;

namespace SolutionManager
{
	/// <summary>
	/// frmDir 的摘要说明。
	/// </summary>
	public class frmDir : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays null unless the dialog was closed with OK.
		/// </summary>
		private string selectedPath;
		/// <summary>
		/// Write-only; the Load and AfterSelect handlers read it for every query.
		/// </summary>
		private string connString;
		private System.Windows.Forms.TreeView tvDir;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.ImageList imgTree;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		#region 属性
		public string Caption
		{
			set {this.Text = value;}
		}
		
		public string ConnString
		{
			set{connString = value;}
		}

		public string SelectedPath
		{
			get{return selectedPath;}
		}
		#endregion

		public frmDir()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.selectedPath = this.txtPath.Text.Trim();
			DialogResult=DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Assumes that column 0 holds the drive letter and column 1 the free space in MB.
		/// </summary>
		private void frmDir_Load(object sender, System.EventArgs e)
		{
			try
			{
				string strSql = "master.dbo.xp_fixeddrives";
				DataTable tb = OperateData.GetDataTable(this.connString, strSql);
				foreach(DataRow dr in tb.Rows)
				{
					// Example: a row ("C", 10240) gives the text "C:[可用空间10240MB]" and the tag
					// "C:\".
					TreeNode tn = new TreeNode(dr[0].ToString() + ":[可用空间" + dr[1].ToString() + "MB]");
					tn.Tag = dr[0].ToString() + ":\\";
					tn.ImageIndex=0;
					tn.SelectedImageIndex=1;
					this.tvDir.Nodes.Add(tn);
				}
				// Selecting the first drive fires AfterSelect, which loads its folders at once; if
				// no drives come back, Nodes[0] throws and the error is shown.
				this.tvDir.SelectedNode = this.tvDir.Nodes[0];
			}
			catch(System.Exception eErr)
			{
				MessageBox.Show(eErr.Message,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		private void tvDir_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node==null)
				return;
			try
			{
				// An empty child list is taken to mean "not loaded yet", so a folder without
				// subfolders is queried again each time it is selected.
				if(e.Node.Nodes.Count == 0)
				{
					// Single quotes are doubled so that the path stays one T-SQL string literal;
					// depth 1 returns only the immediate children.
					string strSql = "master.dbo.xp_dirtree '" + e.Node.Tag.ToString().Replace("'", "''") + "',1";
					DataTable tb = OperateData.GetDataTable(this.connString, strSql);
					foreach(DataRow dr in tb.Rows)
					{
						TreeNode tn = new TreeNode(dr[0].ToString());
						// Example: the parent tag "C:\" and the folder "Data" give "C:\Data\";
						// every tag ends in a backslash.
						tn.Tag = e.Node.Tag.ToString() + dr[0].ToString() + "\\";
						tn.ImageIndex=0;
						tn.SelectedImageIndex=1;
						e.Node.Nodes.Add(tn);
					}
				}
				e.Node.Expand();
				this.txtPath.Text = e.Node.Tag.ToString();
			}
			catch(System.Exception eErr)
			{
				MessageBox.Show(eErr.Message,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDir));
			this.tvDir = new System.Windows.Forms.TreeView();
			this.imgTree = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvDir
			// 
			this.tvDir.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvDir.ImageIndex = 0;
			this.tvDir.ImageList = this.imgTree;
			this.tvDir.Location = new System.Drawing.Point(3, 17);
			this.tvDir.Name = "tvDir";
			this.tvDir.SelectedImageIndex = 0;
			this.tvDir.Size = new System.Drawing.Size(390, 347);
			this.tvDir.TabIndex = 0;
			this.tvDir.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDir_AfterSelect);
			// 
			// imgTree
			// 
			this.imgTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTree.ImageStream")));
			this.imgTree.TransparentColor = System.Drawing.Color.Transparent;
			this.imgTree.Images.SetKeyName(0, "main_struction_folder_close_normal.ico");
			this.imgTree.Images.SetKeyName(1, "main_struction_folder_open_normal.ico");
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(210, 48);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(69, 19);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(69, 19);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(12, 20);
			this.txtPath.Name = "txtPath";
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(354, 21);
			this.txtPath.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnCancel);
			this.groupBox1.Controls.Add(this.txtPath);
			this.groupBox1.Controls.Add(this.btnOK);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 367);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(396, 72);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tvDir);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(396, 367);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			// 
			// frmDir
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(396, 439);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmDir";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmDir";
			this.Load += new System.EventHandler(this.frmDir_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
