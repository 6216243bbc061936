/*
 * Provides a form for barcode print requests, built on DocBase and working through the inherited
 * panRelGradeDict1. On load it registers default values for the creator, creation and application
 * dates, company, status "1" and applicant department. Clicks pass their item's Tag, lowercased,
 * to DoOperation, which handles only "exit" and "selectasset". SelectData lets the user pick a
 * record whose CHECKBARCODE is not '0' and copies its asset, equipment and kostl fields into the
 * panel. Before a save, when the form is not browsing and the card is being edited, the modifier
 * and modification date are stamped.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Sylelin.UI;
using Sylelin.UI.Controls;
using Sylelin.UI.Base;

namespace BeldaNia.UI.Disposal
{
    public class FrmAssetLabelPrintDoc2 : DocBase
    {
        public FrmAssetLabelPrintDoc2()
        {
            InitializeComponent();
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

        private PanMenuStrip mainMenu_DisposalDoc;

        public ToolStripMenuItem menuItem_Submit;
        private ToolStripMenuItem menuItem_SelectAll;
        private ToolStripMenuItem menuItem_UnSelectAll;
        public ToolStripMenuItem menuItem_Pass;
        public ToolStripMenuItem menuItem_Return;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAssetLabelPrintDoc2));
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.menuItem_Submit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_UnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Pass = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_Return = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(695, 390);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
            this.panRelGradeDict1.AfterInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterInsert);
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
            this.imageList1.Images.SetKeyName(11, "submit.ico");
            this.imageList1.Images.SetKeyName(12, "Pass.ico");
            this.imageList1.Images.SetKeyName(13, "Return.ico");
            this.imageList1.Images.SetKeyName(14, "AllSelect1.ico");
            this.imageList1.Images.SetKeyName(15, "CancelAllSelect.ico");
            this.imageList1.Images.SetKeyName(16, "wrire.ico");
            this.imageList1.Images.SetKeyName(17, "Mobile2DeployApp.ico");
            this.imageList1.Images.SetKeyName(18, "BatchAddTable2.ico");
            this.imageList1.Images.SetKeyName(19, "printer24.ico");
            // 
            // mainMenu_DisposalDoc
            // 
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(695, 24);
            this.mainMenu_DisposalDoc.TabIndex = 6;
            this.mainMenu_DisposalDoc.Visible = false;
            // 
            // menuItem_Submit
            // 
            this.menuItem_Submit.Name = "menuItem_Submit";
            this.menuItem_Submit.Size = new System.Drawing.Size(160, 22);
            this.menuItem_Submit.Tag = "Submit";
            this.menuItem_Submit.Text = "提交(&S)";
            this.menuItem_Submit.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_SelectAll
            // 
            this.menuItem_SelectAll.Name = "menuItem_SelectAll";
            this.menuItem_SelectAll.Size = new System.Drawing.Size(160, 22);
            this.menuItem_SelectAll.Tag = "SelectAll";
            this.menuItem_SelectAll.Text = "全选(&A)";
            this.menuItem_SelectAll.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_UnSelectAll
            // 
            this.menuItem_UnSelectAll.Name = "menuItem_UnSelectAll";
            this.menuItem_UnSelectAll.Size = new System.Drawing.Size(160, 22);
            this.menuItem_UnSelectAll.Tag = "UnSelectAll";
            this.menuItem_UnSelectAll.Text = "反选(&U)";
            this.menuItem_UnSelectAll.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_Pass
            // 
            this.menuItem_Pass.Name = "menuItem_Pass";
            this.menuItem_Pass.Size = new System.Drawing.Size(160, 22);
            this.menuItem_Pass.Tag = "Pass";
            this.menuItem_Pass.Text = "批准(&P)";
            this.menuItem_Pass.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_Return
            // 
            this.menuItem_Return.Name = "menuItem_Return";
            this.menuItem_Return.Size = new System.Drawing.Size(160, 22);
            this.menuItem_Return.Tag = "Return";
            this.menuItem_Return.Text = "退回(&U)";
            this.menuItem_Return.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // FrmAssetLabelPrintDoc2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 414);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAssetLabelPrintDoc2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "条码打印申请单";
            this.Load += new System.EventHandler(this.FrmAssetLabelPrintDoc2_Load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// This handler takes legacy ToolBar button events, and buttons without a Tag are ignored.
        /// </summary>
        private void toolBar_DisposalDoc_ButtonClick(object sender,
            ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Tag == null)
                return;
            DoOperation(e.Button.Tag.ToString().ToLower());
        }


        private void menuItem_Click(object sender,
            EventArgs e)
        {
            DoOperation(((ToolStripMenuItem)sender).Tag.ToString().ToLower());
        }

        /// <summary>
        /// Any code other than the two below is ignored.
        /// </summary>
        private void DoOperation(string operCode)
        {
            switch (operCode)
            {
                case "exit":
                    this.Close();
                    break;
                case "selectasset":
                    this.SelectData();
                    break;
                default:
                    break;
            }
        }

        public override void SelectData()
        {
            if (this.panRelGradeDict1 == null)
                return;
            // The condition is passed as a filter string to the "条码" selection, so records whose
            // CHECKBARCODE is '0' are not offered.
            string strCondition = " [CHECKBARCODE]!='0'";
            DataSelectionResultCollection datas = DataSelectionHelper.GetDataSelectionResult("条码", strCondition);
            // A null result returns without changing any panel value.
            if (datas == null)
                return;

            // Only the first picked record is used, and its Tag holds the source DataRowView.
            DataRowView dr = (DataRowView)datas[0].Tag;
            panRelGradeDict1.SetValueByName("checkbarcode", dr["CHECKBARCODE"].ToString());
            this.panRelGradeDict1.SetValueByName("asset-OID", dr["OID"].ToString());
            this.panRelGradeDict1.SetValueByName("asset-No", dr["ANLN1"].ToString());
            this.panRelGradeDict1.SetValueByName("asset-ANLN2", dr["ANLN2"].ToString());
            this.panRelGradeDict1.SetValueByName("asset-Name", dr["TXT50"].ToString());
            this.panRelGradeDict1.SetValueByName("asset_barcode", dr["BARCODE"].ToString());


                // Equipment and kostl values come from the same picked row as the asset fields.
                this.panRelGradeDict1.SetValueByName("equi-OID", dr["EQUI_ID"].ToString());
                this.panRelGradeDict1.SetValueByName("equi-No", dr["EQUNR"].ToString());
                this.panRelGradeDict1.SetValueByName("equi-Name", dr["EQKTX"].ToString());
                this.panRelGradeDict1.SetValueByName("equi_barcode", dr["EQUI_BARCODE"].ToString());


                this.panRelGradeDict1.SetValueByName("kostl-OID", dr["KOSTL-OID"].ToString());
                this.panRelGradeDict1.SetValueByName("kostl-No", dr["KOSTL-No"].ToString());
                this.panRelGradeDict1.SetValueByName("kostl-Name", dr["KOSTL-Name"].ToString());
            //如果用户单位为明细单位时，才能赋值
            if (this.UserDeptIsDetail)
            {
                // The applicant department is overwritten only for detail-level user departments;
                // otherwise the values registered as defaults in Load remain.
                this.panRelGradeDict1.SetValueByName("app_dept-OID", AppGlobalVariable.g_UserDeptID);
                this.panRelGradeDict1.SetValueByName("app_dept-No", AppGlobalVariable.g_UserDeptNo);
                this.panRelGradeDict1.SetValueByName("app_dept-Name", AppGlobalVariable.g_UserDeptName);
            }
        }

        /// <summary>
        /// ToTable copies the grid's current view into a new table, so setting RowFilter on that
        /// copy's view leaves the grid's own view untouched. Returns false when at least one row
        /// already has the given checkbarcode.
        /// </summary>
        private bool AllowInsertAsset(string checkbarcode)
        {

            DataView dv = this.ItemGrid.Data.DefaultView.ToTable().DefaultView;
            dv.RowFilter = "[checkbarcode] = " + checkbarcode;
            if (dv.Count >= 1)
                return false;
            return true;
        }

        /// <summary>
        /// Puts the panel into insert mode when the grid has no rows, or into modify mode when the
        /// card is only being viewed. Then it requires a non-blank app_dept-No, showing a prompt
        /// and returning false if it is blank.
        /// </summary>
        private bool CheckDoc()
        {
            if (this.panRelGradeDict1.panGridlRelGradeDict.Rows.Count <= 0)
                panRelGradeDict1.Insert();
            else
            {
                if (this.panRelGradeDict1.panDictCard.CardState == State.View)
                    panRelGradeDict1.Modify();
            }
            if (panRelGradeDict1.GetValueByName("app_dept-No") == "")
            {
                MessageBox.Show("请指定申请单位!", "提示信息");
                return false;
            }
            return true;

        }

        private void panRelGradeDict1_AfterInsert()
        {
        }

        /// <summary>
        /// 保存单据之前，操作人为修改人
        /// </summary>
        private bool panRelGradeDict1_BeforeSave()
        {
            // Browse mode stamps nothing but still lets the save go ahead.
            if (this.FunctionCate == FuncCate.Browse)
                return true;
            // Stamping happens only while the card is being edited, so a card in View state keeps
            // its previous modifier.
            if (this.panRelGradeDict1.panDictCard.CardState != State.View)
            {

                this.panRelGradeDict1.SetGridValueByName("modi_init-OID", AppGlobalVariable.g_UserID);
                this.panRelGradeDict1.SetGridValueByName("modi_init-No", AppGlobalVariable.g_UserNo);
                this.panRelGradeDict1.SetGridValueByName("modi_init-Name", AppGlobalVariable.g_UserName);
                // The modification date comes from the local clock, while app_date in Load comes
                // from g_CurrentDate.
                this.panRelGradeDict1.SetGridValueByName("modi_date", DateTime.Now.ToString("yyyy-MM-dd"));
            }
            return true;
        }

        private void toolBar_DisposalDoc_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
                return;
            DoOperation(e.ClickedItem.Tag.ToString().ToLower());
        }

        private void FrmAssetLabelPrintDoc2_Load(object sender, EventArgs e)
        {
            this.RefishSelfToolBar();
            // These defaults are registered with the panel once per load, using the logged-in
            // user's identity and department.
            this.panRelGradeDict1.AddDefaultValue("creation_init-OID", AppGlobalVariable.g_UserID);
            this.panRelGradeDict1.AddDefaultValue("creation_init-No", AppGlobalVariable.g_UserNo);
            this.panRelGradeDict1.AddDefaultValue("creation_init-Name", AppGlobalVariable.g_UserName);
            this.panRelGradeDict1.AddDefaultValue("creation_date", DateTime.Now.ToString("yyyy-MM-dd"));
            this.panRelGradeDict1.AddDefaultValue("app_date", AppGlobalVariable.g_CurrentDate.ToString("yyyy-MM-dd"));
            this.panRelGradeDict1.AddDefaultValue("bukrs-OID", AppGlobalVariable.g_UserCorpID.ToString());
            // Status starts as the string "1".
            this.panRelGradeDict1.AddDefaultValue("status", "1");
            this.panRelGradeDict1.AddDefaultValue("app_dept-OID", AppGlobalVariable.g_UserDeptID);
            this.panRelGradeDict1.AddDefaultValue("app_dept-No", AppGlobalVariable.g_UserDeptNo);
            this.panRelGradeDict1.AddDefaultValue("app_dept-Name", AppGlobalVariable.g_UserDeptName);
        }

    }
}
