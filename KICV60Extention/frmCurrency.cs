/*
 * Lists currencies whose code is longer than three characters, lets the user shorten each one in a
 * grid, and writes the new codes back. The caller sets KDConect before showing the form, since the
 * Load handler queries through that connection. After the form closes, State reports whether the
 * codes now fit, either because none were too long or because the update ran. The OK handler
 * checks every listed row, builds one batch of updates, and runs it only if every row got a new,
 * unique code of at most three characters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Kingdee.BOS.SystemFramework;

namespace KICV60Extention
{
    public partial class frmCurrency : Form
    {
        /// <summary>
        /// Write-only, and it must be set before the form loads, because both handlers read this
        /// connection.
        /// </summary>
        public KDConnectionInfo KDConect
        {
            set
            {
                N_KdConFrom = value;
            }
        }
        
        /// <summary>
        /// True only when no code needed changing or the update script ran; it stays false when the
        /// user quits, validation fails or an error occurs.
        /// </summary>
        public bool State
        {
            get
            {
                return FState;
            }
        }

        public frmCurrency()
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
        }
 

        private void frmCurrency_Load(object sender, EventArgs e)
        {
            try
            {

                string sqlstr = "";

                // Column 2 is prefilled with the first three characters, so a code such as "ABCD1"
                // is offered as "ABC", and only that column stays editable, as the ReadOnly
                // settings below show. Grid columns are addressed by position, so the order of
                // this select list fixes the indexes used in btnOK_Click.
                sqlstr = " select FCurrencyID 币别ID, FNUmber 原币别代码, Left(FNumber, 3) 新币别代码, FName 币别名称,  FExchangeRate 汇率, FScale 精度  from KIS_t_Currency where Len(FNumber) > 3";
                DT = Kingdee.OCM.Solution.OperateData.GetDataTable(N_KdConFrom, sqlstr);


                if (DT.Rows.Count > 0)
                {
                    DataGridItem.DataSource = DT;
                    DataGridItem.Columns[0].ReadOnly = true;
                    DataGridItem.Columns[1].ReadOnly = true;
                    DataGridItem.Columns[3].ReadOnly = true;
                    DataGridItem.Columns[4].ReadOnly = true;
                    DataGridItem.Columns[5].ReadOnly = true;

                    DataGridItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                }
                else
                {
                    // No code is too long, so there is nothing to edit and the form closes at
                    // once, reporting success.
                    FState = true;
                    this.Close();
                }

            }

            catch (System.Exception ex)
            {
                // Any failure while loading the list closes the form with State left false.
                System.Windows.Forms.MessageBox.Show("币别代码指定，" + ex.Message.ToString());
                Close();
            }
        }
      
        private void label1_Click(object sender, EventArgs e)
        {

        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            
          
            string sqlstr = "";
            try
            {
                int count = 0;
                DataTable codes = Kingdee.OCM.Solution.OperateData.GetDataTable(N_KdConFrom, "select FNumber from KIS_t_Currency");
                for (int i = 0; i < DataGridItem.RowCount; i++)
                {
                    // Rows are checked in order, and the first failing row stops the whole pass
                    // before any update runs.
                    if (DataGridItem[2, i].Value.ToString().Length > 3)
                    {
                        MessageBox.Show(this, "K/3中币别代码不能超过3位。", "金蝶提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        FState = false;
                        return;
                    }
                    
                    else 
                    {
                        // A row left with its original code is not counted, so the count test
                        // below treats it as unfinished.
                        if (DataGridItem[1, i].Value.ToString() != DataGridItem[2, i].Value.ToString())
                        {
                            // A new code may be neither a code of the data set nor one given to an
                            // earlier row; like the database, the test ignores case and trailing blanks.
                            foreach (DataRow code in codes.Rows)
                            {
                                if (string.Compare(code[0].ToString().Trim(), DataGridItem[2, i].Value.ToString().Trim(), true) == 0)
                                {
                                    MessageBox.Show(this, "币别代码不能重复。", "金蝶提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    FState = false;
                                    return;
                                }
                            }
                            codes.Rows.Add(DataGridItem[2, i].Value.ToString());
                            // Statements are appended to one script, each separated by a leading
                            // space, and nothing reaches the database until every row has passed.
                            sqlstr = sqlstr +
                                     " Update KIS_t_Currency Set FNUmber = '" +
                                     DataGridItem[2, i].Value.ToString().Replace("'", "''") +
                                     "' where FCurrencyID = " +
                                     DataGridItem[0, i].Value.ToString();

                            count = count + 1;
                        }
                    }
                }
                
                // Example: with three listed rows, two given new codes and one left unchanged,
                // count is 2, so the user is asked whether to quit; answering no keeps the form
                // open for more edits.
                if (DataGridItem.RowCount != count)
                {
                    if ((MessageBox.Show(this, "币别代码修改未全部完成，将不能进行下步的迁移!确认退出吗？", "金蝶提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes))
                    {
                        FState = false;
                        Close();
                        return;
                    }
                    else
                    {
                       return;
                    }
                }

                else
                {
                    // The whole batch runs in one call, and State is set true only after that call
                    // returns without throwing.
                    Kingdee.OCM.Solution.OperateData.ExecuteSqlScript(N_KdConFrom.ConnectionString, sqlstr);
                    FState = true;
                    MessageBox.Show(this , "更新数据成功", "金蝶提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Close(); 
                }
            }

            catch (System.Exception ex)
            {
                // The form stays open after an error, so the user can correct the codes and try
                // again.
                System.Windows.Forms.MessageBox.Show("保存币别代码数据出错:" + ex.Message.ToString(), "金蝶提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                FState = false;
            }

        }	
	}
}
