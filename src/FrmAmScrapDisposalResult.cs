/*
 * Provides a form for recording disposal results for scrapped assets, working on the grid inside
 * the inherited panRelGradeDict1. Toolbar and menu clicks both pass their item's Tag, lowercased,
 * to DoOperation, which either saves the grid or opens the result dialog. On load, Select mode
 * hides the save and result commands, while other modes make the grid editable and show batch
 * update. Load then attaches the grid's cell handlers. Editing revenue or disposal_result flags
 * the row with is_disposal = 1. ShowResultDlg copies the dialog's values onto every selected row
 * and splits revenue and fee in proportion to each row's zcyz.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin.UI.Base;

using BeldaNia.UI.Dict;

namespace BeldaNia.UI.Disposal
{
    public class FrmAmScrapDisposalResult : DictBase
    {
        public FrmAmScrapDisposalResult()
        {
            InitializeComponent();
            // Hands this form's own tool strip to the base class through SelfToolBar;
            // RefishSelfToolBar is called in Load once the visibility of the buttons is decided.
            this.SelfToolBar = toolStrip_DisposalResult;
            CreateMenuTemplate(mainMenu_DisposalResult);
        }
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ToolStrip toolStrip_DisposalResult;
        /// <summary>
        /// The button's Tag "Save" and the menu item's Tag "SaveResult" become "save" and
        /// "saveresult" once lowercased, and DoOperation sends both to the same save case.
        /// </summary>
        public ToolStripButton toolStripButton_SaveResult;
        private ToolStripButton toolStripButton_result;
        private PanMenuStrip mainMenu_DisposalResult;

        private ToolStripMenuItem 操作ToolStripMenuItem;
        public ToolStripMenuItem menuItem_SaveResult;
        private ToolStripMenuItem menuItem_Result;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmScrapDisposalResult));
            this.toolStrip_DisposalResult = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_SaveResult = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_result = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalResult = new Sylelin.UI.PanMenuStrip();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SaveResult = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Result = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_DisposalResult.SuspendLayout();
            this.mainMenu_DisposalResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 48);
            this.panRelGradeDict1.Size = new System.Drawing.Size(869, 466);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "Add.ico");
            this.imageList1.Images.SetKeyName(1, "Card.ico");
            this.imageList1.Images.SetKeyName(2, "ConditionOut.ico");
            this.imageList1.Images.SetKeyName(3, "Delete.ico");
            this.imageList1.Images.SetKeyName(4, "Exit.ico");
            this.imageList1.Images.SetKeyName(5, "ExportToExcel.ico");
            this.imageList1.Images.SetKeyName(6, "Filtrate.ico");
            this.imageList1.Images.SetKeyName(7, "Image.ico");
            this.imageList1.Images.SetKeyName(8, "Print.ico");
            this.imageList1.Images.SetKeyName(9, "Save.ico");
            this.imageList1.Images.SetKeyName(10, "Tree.ico");
            this.imageList1.Images.SetKeyName(11, "Tree.ico");
            // 
            // toolStrip_DisposalResult
            // 
            this.toolStrip_DisposalResult.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_DisposalResult.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip_DisposalResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_SaveResult,
            this.toolStripButton_result});
            this.toolStrip_DisposalResult.Location = new System.Drawing.Point(210, 242);
            this.toolStrip_DisposalResult.Name = "toolStrip_DisposalResult";
            this.toolStrip_DisposalResult.Size = new System.Drawing.Size(68, 31);
            this.toolStrip_DisposalResult.TabIndex = 15;
            this.toolStrip_DisposalResult.Tag = "1";
            this.toolStrip_DisposalResult.Text = "toolStrip1";
            this.toolStrip_DisposalResult.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_Dict_ItemClicked);
            // 
            // toolStripButton_SaveResult
            // 
            this.toolStripButton_SaveResult.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SaveResult.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_SaveResult.Image")));
            this.toolStripButton_SaveResult.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SaveResult.Name = "toolStripButton_SaveResult";
            this.toolStripButton_SaveResult.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_SaveResult.Tag = "Save";
            this.toolStripButton_SaveResult.Text = "保存";
            // 
            // toolStripButton_result
            // 
            this.toolStripButton_result.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_result.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_result.Image")));
            this.toolStripButton_result.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_result.Name = "toolStripButton_result";
            this.toolStripButton_result.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_result.Tag = "Result";
            this.toolStripButton_result.Text = "录入结果";
            this.toolStripButton_result.ToolTipText = "录入处置结果";
            // 
            // mainMenu_DisposalResult
            // 
            this.mainMenu_DisposalResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.操作ToolStripMenuItem});
            this.mainMenu_DisposalResult.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalResult.Name = "mainMenu_DisposalResult";
            this.mainMenu_DisposalResult.Size = new System.Drawing.Size(869, 24);
            this.mainMenu_DisposalResult.TabIndex = 16;
            this.mainMenu_DisposalResult.Visible = false;
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_SaveResult,
            this.menuItem_Result});
            this.操作ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.操作ToolStripMenuItem.Text = "操作(&A)";
            // 
            // menuItem_SaveResult
            // 
            this.menuItem_SaveResult.Name = "menuItem_SaveResult";
            this.menuItem_SaveResult.Size = new System.Drawing.Size(160, 22);
            this.menuItem_SaveResult.Tag = "SaveResult";
            this.menuItem_SaveResult.Text = "保存(&S)";
            this.menuItem_SaveResult.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_Result
            // 
            this.menuItem_Result.Name = "menuItem_Result";
            this.menuItem_Result.Size = new System.Drawing.Size(160, 22);
            this.menuItem_Result.Tag = "Result";
            this.menuItem_Result.Text = "录入处置结果(&W)";
            this.menuItem_Result.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // FrmAmScrapDisposalResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 514);
            this.Controls.Add(this.toolStrip_DisposalResult);
            this.Controls.Add(this.mainMenu_DisposalResult);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAmScrapDisposalResult";
            this.ShowInTaskbar = false;
            this.Text = "资产处置结果录入";
            this.Load += new System.EventHandler(this.FrmAmScrapDisposalResult_Load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalResult, 0);
            this.Controls.SetChildIndex(this.toolStrip_DisposalResult, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.toolStrip_DisposalResult.ResumeLayout(false);
            this.toolStrip_DisposalResult.PerformLayout();
            this.mainMenu_DisposalResult.ResumeLayout(false);
            this.mainMenu_DisposalResult.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void FrmAmScrapDisposalResult_Load(object sender,
            EventArgs e)
        {
            // In Select mode the form only browses, so all four result-entry commands are hidden
            // and the grid's ReadOnly setting is not changed here.
            if (this.FunctionCate == Sylelin.UI.Base.FuncCate.Select)
            {
                toolStripButton_SaveResult.Visible = menuItem_SaveResult.Visible
                    = toolStripButton_result.Visible
                    = menuItem_Result.Visible = false;
            }
            else
            {
                this.panRelGradeDict1.panGridlRelGradeDict.ReadOnly = false;
                this.panRelGradeDict1.menuItem_BatchUpdate.Visible 
                    = this.panRelGradeDict1.toolStripButton_BatchUpdate.Visible = true;
            }
            // With RowHeaderSelect, clicking row headers fills SelectedRows, which is the set of
            // rows that ShowResultDlg reads and writes.
            this.panRelGradeDict1.panGridlRelGradeDict.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            this.panRelGradeDict1.panGridlRelGradeDict.CellValueChanged += new DataGridViewCellEventHandler(panGridlRelGradeDict_CellValueChanged);
            this.panRelGradeDict1.panGridlRelGradeDict.CellClick += new DataGridViewCellEventHandler(grid1_CellClick);
            this.RefishSelfToolBar();
        }

        private void grid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on header cells report an index of -1 and would fail the Columns lookup
            // below.
            if (e.ColumnIndex < 0 ||e.RowIndex <0)
                return;

            //加载处置资产的鉴定书
            if (this.panRelGradeDict1.panGridlRelGradeDict.Columns[e.ColumnIndex].Name == this.panRelGradeDict1.panGridlRelGradeDict.ColumnNamePrefix + "appraisal_book_No")
            {
                // Convert.ToString gives an empty string for a null or DBNull cell, so the check
                // below treats an empty cell the same as a missing one.
                string bookno = Convert.ToString(this.panRelGradeDict1.panGridlRelGradeDict.CurrentRow.Cells[this.panRelGradeDict1.panGridlRelGradeDict.ColumnNamePrefix + "appraisal_book_No"].Value);
                if (bookno == null || bookno == "")  
                    return;
                FormNormalCard formNormalCard = new FormNormalCard();
                // The Tag carries a condition matching [No] to the book number, plus a build
                // element naming the AssetAppraisalBook entity and the card title.
                formNormalCard.Tag = @"<condition>[No]= '" + bookno + @"'</condition><build ui_type='AssetAppraisalBook' entity='AssetAppraisalBook' card_title='技术鉴定书' />";

                formNormalCard.ShowDialog();
                // ShowDialog does not dispose the form when it closes, so it is disposed
                // explicitly here.
                formNormalCard.Dispose();
            }
        }

        private void panGridlRelGradeDict_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Matches on DataPropertyName, the bound field without the column prefix, while the
            // cell to update is looked up by prefix plus field name.
            string fieldName = this.panRelGradeDict1.panGridlRelGradeDict.Columns[e.ColumnIndex].DataPropertyName;
            if (fieldName == "revenue" || fieldName == "disposal_result")
            {
                this.panRelGradeDict1.panGridlRelGradeDict.Rows[e.RowIndex].Cells[this.panRelGradeDict1.panGridlRelGradeDict.ColumnNamePrefix + "is_disposal"].Value = 1;
                // Commits the programmatic change so the is_disposal flag is in the row before it
                // is saved.
                this.panRelGradeDict1.panGridlRelGradeDict.EndEdit();
            }
        }

        /// <summary>
        /// Codes arrive lowercased from both click handlers, and unknown codes do nothing.
        /// </summary>
        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "saveresult":
                case "save":
                    this.panRelGradeDict1.panGridlRelGradeDict.EndEdit();
                    this.panRelGradeDict1.panGridlRelGradeDict.SaveRow();
                    MessageBox.Show("保存成功!","提示信息");
                    break;
                case "result":
                    ShowResultDlg();
                    break;
                default:
                    break;
            }
        }

        private void ShowResultDlg()
        {
            FrmAmScrapDisposalResultDlg resultDlg = new FrmAmScrapDisposalResultDlg();
            if (resultDlg.ShowDialog() == DialogResult.OK)
            {
                string prefix = this.panRelGradeDict1.panGridlRelGradeDict.ColumnNamePrefix;
                // Blank zcyz cells are skipped, so they add nothing to the total.
                decimal zcyzSum = 0;
                foreach (DataGridViewRow dr in this.panRelGradeDict1.panGridlRelGradeDict.SelectedRows)
                {
                    if(Convert.ToString(dr.Cells[prefix + "zcyz"].Value)!="")
                        zcyzSum += decimal.Parse(dr.Cells[prefix + "zcyz"].Value.ToString());
                }
                decimal revenue = 0;
                // A blank revenue or fee in the dialog counts as 0.
                if(resultDlg.panCard1.GetValueByName("revenue")!="")
                    revenue = decimal.Parse(resultDlg.panCard1.GetValueByName("revenue"));
                decimal fee = 0;
                if (resultDlg.panCard1.GetValueByName("fee") != "")
                    fee = decimal.Parse(resultDlg.panCard1.GetValueByName("fee"));

                foreach (DataGridViewRow dr in this.panRelGradeDict1.panGridlRelGradeDict.SelectedRows)
                {
                    dr.Cells[prefix + "customer"].Value = resultDlg.panCard1.GetValueByName("customer");
                    dr.Cells[prefix + "revenue_doc_no"].Value = resultDlg.panCard1.GetValueByName("revenue_doc_no");
                    dr.Cells[prefix + "fee_doc_no"].Value = resultDlg.panCard1.GetValueByName("fee_doc_no");

                    // When the selected rows' zcyz totals 0, revenue and fee are left unchanged,
                    // which avoids dividing by zero; the other fields are still copied.
                    if (zcyzSum != 0)
                    {
                        string zcyzText = Convert.ToString(dr.Cells[prefix + "zcyz"].Value);
                        decimal zcyz = zcyzText != "" ? decimal.Parse(zcyzText) : 0;
                        // Each row gets a share equal to its zcyz over the total: with revenue
                        // 1000 and rows of zcyz 300 and 100, the total is 400, so the rows get 750
                        // and 250, and fee is split the same way.
                        dr.Cells[prefix + "revenue"].Value = revenue * (zcyz / zcyzSum);
                        dr.Cells[prefix + "fee"].Value = fee * (zcyz / zcyzSum);
                    }
                    dr.Cells[prefix + "disposal_date"].Value = resultDlg.panCard1.GetValueByName("disposal_date");
                    dr.Cells[prefix + "transact_init"].Value = resultDlg.panCard1.GetValueByName("transact_init");
                    dr.Cells[prefix + "disposal_package"].Value = resultDlg.panCard1.GetValueByName("disposal_package");
                    // Each row is saved on its own as soon as its cells are filled.
                    this.panRelGradeDict1.panGridlRelGradeDict.SaveRow(dr);
                }
            }
            // The dialog is disposed whether it returned OK or was cancelled.
            resultDlg.Dispose();
        }

        private void menuItem_Click(object sender,
            EventArgs e)
        {
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }


        private void toolStrip_Dict_ItemClicked(object sender,
            ToolStripItemClickedEventArgs e)
        {
            // Items with no Tag are ignored.
            if (e.ClickedItem.Tag == null)
                return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

    }
}
