namespace BeldaNia.UI.Disposal
{
    partial class FrmAmDisposeDoc
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmDisposeDoc));
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.ToolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectJour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImpData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAsset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_view = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip_Dict = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc.SuspendLayout();
            this.toolStrip_Dict.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(1028, 655);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
            this.panRelGradeDict1.BeforePass += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforePass);
            this.panRelGradeDict1.AfterInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterInsert);
            this.panRelGradeDict1.SelectRowChanged += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_SelectRowChanged);
            this.panRelGradeDict1.BeforeSubmit += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSubmit);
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
            this.ToolStripMenuItem_File,
            this.操作ToolStripMenuItem,
            this.ToolStripMenuItem_view});
            this.mainMenu_DisposalDoc.Location = new System.Drawing.Point(0, 24);
            this.mainMenu_DisposalDoc.Name = "mainMenu_DisposalDoc";
            this.mainMenu_DisposalDoc.Size = new System.Drawing.Size(1028, 24);
            this.mainMenu_DisposalDoc.TabIndex = 0;
            this.mainMenu_DisposalDoc.Visible = false;
            // 
            // ToolStripMenuItem_File
            // 
            this.ToolStripMenuItem_File.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
            this.ToolStripMenuItem_File.Size = new System.Drawing.Size(59, 20);
            this.ToolStripMenuItem_File.Text = "文件(&F)";
            // 
            // 操作ToolStripMenuItem
            // 
            this.操作ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_SelectJour,
            this.menuItem_ImpData,
            this.menuItem_SelectAsset,
            this.menuItem_SelectEqui,
            this.menuItem_ViewEqui});
            this.操作ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.操作ToolStripMenuItem.Text = "操作(&A)";
            // 
            // menuItem_SelectJour
            // 
            this.menuItem_SelectJour.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectJour.MergeIndex = 402;
            this.menuItem_SelectJour.Name = "menuItem_SelectJour";
            this.menuItem_SelectJour.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectJour.Tag = "SelectScrapJour";
            this.menuItem_SelectJour.Text = "选择报废台帐数据(&J)";
            this.menuItem_SelectJour.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_ImpData
            // 
            this.menuItem_ImpData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_ImpData.MergeIndex = 401;
            this.menuItem_ImpData.Name = "menuItem_ImpData";
            this.menuItem_ImpData.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ImpData.Tag = "ImpData";
            this.menuItem_ImpData.Text = "导入处置资产(&I)";
            this.menuItem_ImpData.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_SelectAsset
            // 
            this.menuItem_SelectAsset.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectAsset.MergeIndex = 403;
            this.menuItem_SelectAsset.Name = "menuItem_SelectAsset";
            this.menuItem_SelectAsset.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectAsset.Tag = "SelectAsset";
            this.menuItem_SelectAsset.Text = "选择资产台帐数据(&B)";
            this.menuItem_SelectAsset.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_SelectEqui
            // 
            this.menuItem_SelectEqui.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_SelectEqui.MergeIndex = 404;
            this.menuItem_SelectEqui.Name = "menuItem_SelectEqui";
            this.menuItem_SelectEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_SelectEqui.Tag = "SelectEqui";
            this.menuItem_SelectEqui.Text = "选择设备(&E)";
            this.menuItem_SelectEqui.Visible = false;
            this.menuItem_SelectEqui.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // menuItem_ViewEqui
            // 
            this.menuItem_ViewEqui.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItem_ViewEqui.MergeIndex = 405;
            this.menuItem_ViewEqui.Name = "menuItem_ViewEqui";
            this.menuItem_ViewEqui.Size = new System.Drawing.Size(184, 22);
            this.menuItem_ViewEqui.Tag = "ViewEqui";
            this.menuItem_ViewEqui.Text = "查看处置设备(&V)";
            this.menuItem_ViewEqui.Visible = false;
            this.menuItem_ViewEqui.Click += new System.EventHandler(this.menuItem_Click);
            // 
            // ToolStripMenuItem_view
            // 
            this.ToolStripMenuItem_view.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_view.Name = "ToolStripMenuItem_view";
            this.ToolStripMenuItem_view.Size = new System.Drawing.Size(59, 20);
            this.ToolStripMenuItem_view.Text = "视图(&V)";
            // 
            // toolStrip_Dict
            // 
            this.toolStrip_Dict.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_Dict.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Dict.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip_Dict.Location = new System.Drawing.Point(490, 327);
            this.toolStrip_Dict.Name = "toolStrip_Dict";
            this.toolStrip_Dict.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip_Dict.Size = new System.Drawing.Size(26, 25);
            this.toolStrip_Dict.TabIndex = 29;
            this.toolStrip_Dict.Tag = "1";
            this.toolStrip_Dict.Text = "toolStrip1";
            this.toolStrip_Dict.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_Dict_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Tag = "Check";
            this.toolStripButton1.Text = "校验";
            this.toolStripButton1.ToolTipText = "校验数据合法性";
            // 
            // FrmAmDisposeDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 679);
            this.Controls.Add(this.toolStrip_Dict);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAmDisposeDoc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "资产处置申请";
            this.Load += new System.EventHandler(this.FormAssetDisposalDoc_load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolStrip_Dict, 0);
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.toolStrip_Dict.ResumeLayout(false);
            this.toolStrip_Dict.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Sylelin.UI.PanMenuStrip mainMenu_DisposalDoc;
        private System.Windows.Forms.ToolStripMenuItem 操作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ImpData;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectAsset;
        private System.Windows.Forms.ToolStripMenuItem menuItem_ViewEqui;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectEqui;
        private System.Windows.Forms.ToolStripMenuItem menuItem_SelectJour;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_File;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_view;
        private System.Windows.Forms.ToolStrip toolStrip_Dict;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
