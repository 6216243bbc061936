namespace BeldaNia.UI.Disposal
{
    partial class FrmAssetLabelPrintDoc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAssetLabelPrintDoc));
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
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 48);
            this.panRelGradeDict1.Size = new System.Drawing.Size(695, 366);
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
            // FrmAssetLabelPrintDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 414);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAssetLabelPrintDoc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "条码打印申请单";
            this.Load += new System.EventHandler(this.FrmAssetLabelPrintDoc_Load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Sylelin.UI.PanMenuStrip mainMenu_DisposalDoc;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Submit;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuItem_UnSelectAll;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Pass;
        public System.Windows.Forms.ToolStripMenuItem menuItem_Return;
    }
}
