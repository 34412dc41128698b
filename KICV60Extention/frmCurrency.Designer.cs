using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;

namespace KICV60Extention
{
    partial class frmCurrency
    {
        private KDConnectionInfo N_KdConFrom;
        private System.Data.DataTable DT;

        private System.Windows.Forms.DataGridView DataGridItem;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnOK;

        private bool FState = false;

        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		
        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridItem = new DataGridView();
            lblInfo = new Label();
            btnOK = new Button();
            ((System.ComponentModel.ISupportInitialize)DataGridItem).BeginInit();
            this.SuspendLayout();

            DataGridItem.AllowUserToAddRows = false;
            DataGridItem.AllowUserToDeleteRows = false;

            DataGridItem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            DataGridItem.Location = new System.Drawing.Point(3, 50);
            DataGridItem.Name = "DataGridItem";
            DataGridItem.RowTemplate.Height = 23;
            DataGridItem.Size = new System.Drawing.Size(483,233);
            DataGridItem.TabIndex = 0;
            // 
            // lblInfo
            // 
            lblInfo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblInfo.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblInfo.Location = new System.Drawing.Point(12, 9);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(474, 38);
            lblInfo.TabIndex = 1;
            lblInfo.Text = "以下币别代码长度超过K/3中定义的长度，请修改为小于等于3位并且不重复的代码";
            lblInfo.UseCompatibleTextRendering = true;
            lblInfo.Click += new System.EventHandler(this.label1_Click);
           
            btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            btnOK.Location = new System.Drawing.Point(403, 303);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "确定";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            //frmCurrency
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 338);
            this.Controls.Add(btnOK);
            this.Controls.Add(lblInfo);
            this.Controls.Add(DataGridItem);
            this.Name = "frmCurrency";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "币别手工调整";
            this.Load += new System.EventHandler(this.frmCurrency_Load);
 
            
            ((System.ComponentModel.ISupportInitialize)(DataGridItem)).EndInit();
            this.ResumeLayout(false);


        }

    }
}
