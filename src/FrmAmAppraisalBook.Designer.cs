namespace BeldaNia.UI.Disposal {
    partial class FrmAmAppraisalBook {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmAppraisalBook));
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImpData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar_Doc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_ImpData = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc.SuspendLayout();
            this.toolBar_Doc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 48);
            this.panRelGradeDict1.Size = new System.Drawing.Size(1028, 631);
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
            // 
            // mainMenu_DisposalDoc
            // 
            this.mainMenu_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.操作ToolStripMenuItem});
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(1028, 24);
            this.mainMenu_DisposalDoc.TabIndex = 0;
            this.mainMenu_DisposalDoc.Visible = false;
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_ImpData});
            this.操作ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.操作ToolStripMenuItem.MergeIndex = 1;
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.操作ToolStripMenuItem.Text = "操作(&A)";
            // 
            // menuItem_ImpData
            // 
            this.menuItem_ImpData.Name = "menuItem_ImpData";
            this.menuItem_ImpData.Size = new System.Drawing.Size(160, 22);
            this.menuItem_ImpData.Tag = "ImpData";
            this.menuItem_ImpData.Text = "选择报废资产(&I)";
            this.menuItem_ImpData.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // toolBar_Doc
            // 
            this.toolBar_Doc.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar_Doc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_Doc.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolBar_Doc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.toolBarButton_ImpData});
            this.toolBar_Doc.Location = new System.Drawing.Point(321, 324);
            this.toolBar_Doc.Name = "toolBar_Doc";
            this.toolBar_Doc.Size = new System.Drawing.Size(37, 31);
            this.toolBar_Doc.TabIndex = 4;
            this.toolBar_Doc.Tag = "1";
            this.toolBar_Doc.Text = "toolStrip1";
            this.toolBar_Doc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_Doc_ItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // toolBarButton_ImpData
            // 
            this.toolBarButton_ImpData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_ImpData.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_ImpData.Image")));
            this.toolBarButton_ImpData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_ImpData.Name = "toolBarButton_ImpData";
            this.toolBarButton_ImpData.Size = new System.Drawing.Size(28, 28);
            this.toolBarButton_ImpData.Tag = "ImpData";
            this.toolBarButton_ImpData.Text = "处置资产";
            this.toolBarButton_ImpData.ToolTipText = "选择处置资产";
            // 
            // FrmAmAppraisalBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 679);
            this.Controls.Add(this.toolBar_Doc);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAmAppraisalBook";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "资产处置汇总单";
            this.Load += new System.EventHandler(this.FrmAmAppraisalBook_Load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.toolBar_Doc, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.toolBar_Doc.ResumeLayout(false);
            this.toolBar_Doc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Sylelin.UI.PanMenuStrip mainMenu_DisposalDoc;
        private System.Windows.Forms.ToolStripMenuItem 操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ImpData;
        private System.Windows.Forms.ToolStrip toolBar_Doc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolBarButton_ImpData;
    }
}
