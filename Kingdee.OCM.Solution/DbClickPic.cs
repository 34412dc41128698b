/*
 * Ties a picture box's double-click to a tree view. The picture's name, in "parent.table" form, is
 * split at the dot. The top-level node whose text is the parent is found, and its child whose text
 * is the table is scrolled into view and selected.
 */
using System.Windows.Forms;
/// <summary>
/// 功能：根据点击的datagrid控件的数据，找到datagrid的数据表名，
/// 然后查找表是否在treeview中，如果在展现出来
/// </summary>
namespace Kingdee.OCM.Solution
{
	public class DbClickPic
	{
		#region 变量
		protected System.Windows.Forms.PictureBox picNew=null;
		private System.Windows.Forms.TreeView _objTree=null;
		protected System.EventHandler _doubleClickHandler=null;
		#endregion

		public DbClickPic()
		{
		}
		/// <summary>
		/// NewPic must be set before this call, because the handler is attached to picNew. The
		/// delegate is kept so UnInitializeComponent can detach the same instance.
		/// </summary>
		public void InitializeComponent()
		{
			this._doubleClickHandler = new System.EventHandler(picNew_DoubleClick);
			this.picNew.DoubleClick += this._doubleClickHandler;
		}

		public void UnInitializeComponent()
		{
			this.picNew.DoubleClick -=  this._doubleClickHandler;
			this._doubleClickHandler = null;
		}

		#region 属性
		public PictureBox NewPic
		{			
			set
			{
				this.picNew = value;
			}
		}
		public System.Windows.Forms.TreeView ObjTree
		{
			set
			{
				this._objTree = value;
			}
		}
		#endregion

		protected void picNew_DoubleClick(object sender, System.EventArgs e)
		{
			string ParentName="";
			string ChildTableName="";
			string sTempTableName = this.picNew.Name.ToString();
			if (sTempTableName != "")
			{
				// For a name such as "orders.items", ParentName is "orders" and ChildTableName is
				// "items".
				string [] names = sTempTableName.Split('.');
				ParentName = names[0];
				ChildTableName = names[1];
				foreach(System.Windows.Forms.TreeNode treenode in this._objTree.Nodes)
				{
					if (treenode.Text == ParentName)
					{
						foreach(System.Windows.Forms.TreeNode treenode2 in treenode.Nodes)
						{
							// The child node is matched only under a top-level node whose text
							// equals the parent.
							if (treenode2.Text == ChildTableName)
							{
								treenode2.EnsureVisible();
								this._objTree.SelectedNode = treenode2;
								break ; 
							}
						}
					}
				}
			}
		}
	}
}
