/*
 * Builds a dialog at run time with one label and text box per entry, stacked top to bottom. The
 * edited texts come back through Values in the same order. OK and Cancel set DialogResult, which
 * closes the form when it is shown with ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolutionManager
{
	/// <summary>
	/// 修改一组“标签：值”。标签以 SQL 开头的值用多行文本框。
	/// </summary>
	public class frmFields : System.Windows.Forms.Form
	{
		private TextBox[] m_boxes;

		public frmFields(string title, string[] labels, string[] values)
		{
			// values needs at least as many entries as labels, because it is indexed by the label
			// index.
			m_boxes = new TextBox[labels.Length];
			int y = 12;
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.Text = labels[i] + "：";
				label.Location = new Point(12, y + 3);
				label.Size = new Size(120, 20);
				TextBox box = new TextBox();
				box.Text = values[i];
				box.Location = new Point(136, y);
				box.Width = 300;
				if (labels[i].StartsWith("SQL"))
				{
					box.Multiline = true;
					box.AcceptsReturn = true;
					box.ScrollBars = ScrollBars.Both;
					box.Height = 120;
				}
				this.Controls.Add(label);
				this.Controls.Add(box);
				m_boxes[i] = box;
				// Each row moves y down by its box height plus 8, so a SQL box pushes the next row
				// 128 px lower.
				y += box.Height + 8;
			}
			Button btnOK = new Button();
			btnOK.Text = "确定(&O)";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(280, y + 4);
			Button btnCancel = new Button();
			btnCancel.Text = "取消(&C)";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(361, y + 4);
			this.Controls.Add(btnOK);
			this.Controls.Add(btnCancel);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			// The window height follows the rows: the y after the last row plus 40 for the
			// buttons.
			this.ClientSize = new Size(450, y + 40);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = title;
		}

		public string[] Values
		{
			// Reads the boxes' current text on each call, in label order.
			get { return Array.ConvertAll(m_boxes, delegate(TextBox b) { return b.Text; }); }
		}
	}
}
