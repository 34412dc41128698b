/*
 * Keeps a column of pictures and labels in a group box in step with a tree node's check state, and
 * draws dashed connector lines from a left origin picture to each shown picture. SetLine is the
 * entry point. A checked node reuses a hidden picture, or clones the last picture through AddAPic
 * when none is hidden. An unchecked node hides the picture named "parent.table" and erases its
 * line by redrawing it in the background color. End points of red lines are kept in PointList so
 * ClearLine can paint over them and reset both lists to the origin picture and label.
 */
using System.Drawing;

using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace Kingdee.OCM.Solution
{
	/// <summary>
	/// DrawLine 的画线功能
	/// </summary>
	public class DrawObjLine
	{
		#region 变量
		private System.Windows.Forms.TreeView _objTree=null;
		private System.Collections.ArrayList _picList=null;
		private System.Collections.ArrayList _LabelList=null;
		private System.Windows.Forms.TreeNode _srcNode=null;
		private System.Windows.Forms.GroupBox _grpLine=null;
		/// <summary>
		/// Lines are erased by drawing over them in this color, so an erase only hides a line when
		/// this color matches the group box background.
		/// </summary>
		private System.Drawing.Color _backColor = System.Drawing.Color.Black;

		private System.Windows.Forms.Label _originLabel=null;
		private System.Windows.Forms.PictureBox _originPicLeft=null;
		private System.Windows.Forms.PictureBox _originPicRight=null;
		private int _lineWidth = 2;
		/// <summary>
		/// drawLine adds an end point for each red line and removes none on erase, so ClearLine
		/// repaints every end point recorded since the last clear.
		/// </summary>
		private System.Collections.ArrayList _pointList=new ArrayList();
		#endregion

		public DrawObjLine()
		{
		}

		#region 属性
		public System.Windows.Forms.TreeView ObjTree
		{
			set
			{
				this._objTree = value;
			}
		}
		public System.Collections.ArrayList PicList
		{
			get
			{
				return this._picList;
			}
			set
			{
				this._picList = value;
			}
		}
		public System.Collections.ArrayList LabelList
		{
			get
			{
				return this._LabelList;
			}
			set
			{
				this._LabelList = value;
			}
		}
		public System.Windows.Forms.TreeNode SrcNode
		{
			set
			{
				this._srcNode = value;
			}
		}
		public System.Windows.Forms.GroupBox GrpLine
		{
			set
			{
				this._grpLine = value;
			}
		}
		public System.Drawing.Color ColorBacK
		{
			set
			{
				this._backColor = value;
			}
		}
		public System.Windows.Forms.Label OriginLabel
		{
			set
			{
				this._originLabel = value;
			}
		}
		public System.Windows.Forms.PictureBox OriginPicLeft
		{
			set
			{
				this._originPicLeft = value;
			}
		}
		public System.Windows.Forms.PictureBox OriginPicRight
		{
			set
			{
				this._originPicRight = value;
			}
		}
		public ArrayList PointList
		{
			get
			{
				return this._pointList;
			}
		}		
		public int LineWidth
		{
			set
			{
				this._lineWidth = value;
			}
		}
		#endregion

		public void SetLine()
		{
			bool hasHidden = false ;
			// A fresh Graphics is taken for each call and disposed on both return paths below.
			Graphics g  = this._grpLine.CreateGraphics();			
			//判断是否有可重用的隐藏图片
			foreach(PictureBox pic in this._picList)
			{
				
				if (pic.Visible == false)
				{
					hasHidden = true;
				}
			}
			// Shown here for a checked node; drawLine then sets it again from whether any picture
			// is visible.
			if (this._srcNode.Checked) this._originPicLeft.Visible = true;
			if (this._srcNode.Checked == true)
			{
				// No hidden picture is left to reuse, so a new one is cloned and OperateOldPic is
				// skipped.
				if (!hasHidden)
				{					
					AddAPic(g);
					hasHidden = true;
					g.Dispose();
					return;
				}
			}

			// For a checked node this reuses the first hidden picture; for an unchecked node it
			// hides the matching visible one.
			OperateOldPic(g , hasHidden);
			g.Dispose();
		}

		#region 画线 画一个框

		/// <summary>
		/// 画线
		/// </summary>
		private void drawLine(Graphics g , PictureBox b ,bool draw )
		{			
			System.Drawing.Pen drawPen = null;  
			Point p1 = new Point ( this._originPicLeft.Bounds.X , this._originPicLeft.Bounds.Y + this._originPicLeft.Height/2);         
			Point p2 = new Point ( b.Bounds.X , b.Bounds.Y + b.Height /2);
			// Example: origin at X=10, Y=100, Height=40 gives p1 (10,120). A target at Y=200,
			// Height=40 gives p2.Y=220. With a group box 300 wide, midPoint is (110,220). The line
			// runs diagonally to midPoint, then horizontally to p2.
			Point midPoint = new Point( p1.X + this._grpLine.Width/3 , p2.Y);
			Point[] points = new Point[]{p1,midPoint,midPoint,p2};   
			if (draw == true)
			{
				drawPen = new Pen ( Color.Red , this._lineWidth);   
				// Only red lines are recorded, since only they need erasing later.
				this._pointList.Add(p2);
			} 
			else 
			{
				Color backColor = this._backColor;          
				drawPen = new Pen (backColor  , this._lineWidth);    
			}
			drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;         
			g.DrawLine ( drawPen , p1, midPoint );          
			g.DrawLine ( drawPen , midPoint , p2 );   
			drawPen.Dispose();
			// After every draw or erase, the origin left picture is shown only while some picture
			// in the list is visible.
			bool anyVisible = false ;
			foreach(PictureBox pic in this._picList)
			{
				if (pic.Visible == true)
				{
					anyVisible = true;
				}
			}
			this._originPicLeft.Visible = anyVisible;
		}
		/// <summary>
		/// 添加一个Pic
		/// </summary>
		private void AddAPic(Graphics g)
		{
			PictureBox newBox = new PictureBox();
			// _picList must hold at least one picture. The new box copies the last one's bounds
			// and look and sits 20 pixels below it: an old Top of 100 and Height of 40 give Top
			// 160, with the label at 170.
			PictureBox oldBox = (PictureBox)_picList[_picList.Count-1];
			newBox.Height = oldBox.Height;
			newBox.Bounds = oldBox.Bounds;
			
			newBox.Image = oldBox.Image;
			#region 提供自定义设置
			newBox.BackColor  = oldBox.BackColor ;
			newBox.SizeMode = oldBox.SizeMode ;
			#endregion
			// This "parent.table" name is the format DbClickPic splits and OperateOldPic compares
			// against.
			newBox.Name  = this._srcNode.Parent.Text + "." + this._srcNode.Text;
			newBox.Top = oldBox.Top + oldBox.Height + 20;
			//添加双击事件，双击图片，可以找到tv上表所在的父节点和表本身
			newBox.Tag = this._srcNode;
			newBox.Visible = true;
			Label newlabel = new Label();
			newlabel.AutoSize  = this._originLabel.AutoSize ;
			newlabel.Text = newBox.Name;
			newlabel.Top = newBox.Top + 10;
			newlabel.Left = this._originLabel.Left ;

			this._grpLine.Controls.Add(newBox);
			this._picList.Add(newBox);
			this._grpLine.Controls.Add(newlabel);
			this._LabelList.Add(newlabel);
			drawLine(g, newBox , true );			

			// One DbClickPic is made per new picture. Its handler, attached to the picture's
			// DoubleClick event, holds a reference to it.
			DbClickPic clickHandler = new DbClickPic();
			clickHandler.NewPic = newBox;
			clickHandler.ObjTree = this._objTree;
			clickHandler.InitializeComponent();
		}

		/// <summary>
		/// 操作已有的图片
		/// </summary>
		private void OperateOldPic(Graphics g , bool isEnough)
		{
			string oldName = "";
			foreach(PictureBox b in this._picList)
			{
				oldName = b.Name;
				if (this._srcNode.Checked == true)
				{
					if(b.Visible == false)
					{
						b.Name = this._srcNode.Parent.Text + "." + this._srcNode.Text;
						b.Tag = this._srcNode;
						// Labels are found by text equal to the picture's previous name, because
						// each label's text mirrors its picture's name.
						foreach(Label l in this._LabelList)
						{						
							if (l.Text == oldName)
							{
								l.Text = b.Name;
								l.Visible = true;
							}
						}
						isEnough = true;
						b.Visible = true;
						drawLine(g , b , true);
						// Only the first hidden picture is reused for the checked node.
						break;
						
					}
				} 
					//当没有选中时做的处理
				else 
				{
					if (b.Visible == true)
					{
						// Matched by the "parent.table" name, so a table of the same name under
						// another parent keeps its picture.
						if (oldName == this._srcNode.Parent.Text + "." + this._srcNode.Text)
						{
							b.Visible = false;
							drawLine(g , b ,false );
							foreach(Label l in this._LabelList)
							{
								if (l.Text == oldName)
								{
									l.Visible = b.Visible ;
								}
							}							
							break;
						}				
					}
				}
			}			
		}
		/// <summary>
		/// 清理图形
		/// </summary>
		public void ClearLine()
		{           
			Graphics g = this._grpLine.CreateGraphics();
			Pen drawPen = null;   
			Point p1 = new Point ( this._originPicLeft.Bounds.X , this._originPicLeft.Bounds.Y + this._originPicLeft.Height/2);         
			Point p2 = new Point(0,0);
			if (this._pointList == null)
				return;
			// Each recorded end point is redrawn with the same dash and midpoint geometry, using
			// the current origin position and group box width.
			foreach(Point p in this._pointList )
			{
				drawPen = new Pen ( this._backColor , this._lineWidth);    
				drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				Point midPoint = new Point ( p1.X + this._grpLine.Width/3 , p.Y);
				g.DrawLine ( drawPen , p1 , midPoint);          
				g.DrawLine ( drawPen , midPoint ,p);
				drawPen.Dispose();
			}				
			g.Dispose();
			if (this._picList == null) 
				return;
			
				foreach ( PictureBox pic in this._picList )
				{
					pic.Visible = false;
				}
			
				foreach ( Label l in this._LabelList )
				{
					l.Visible = false;
				}
			// The lists restart with only the origin right picture and origin label. If the old
			// list held the origin picture, the loop above hid it, so the next checked node reuses
			// it instead of cloning.
			this._picList = new ArrayList();
			this._picList.Add(this._originPicRight );
			this._pointList = new ArrayList();
			this._LabelList = new ArrayList();
			this._LabelList.Add(this._originLabel);
			this._originPicLeft.Visible = false;
		}
		#endregion
	} 
}
