using System.Windows.Forms;

namespace BeldaNia.UI.Disposal
{
    partial class FrmAmScrapDoc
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmScrapDoc));
            this.mainMenu_DisposalDoc = new Sylelin.UI.PanMenuStrip();
            this.操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectAsset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectJour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ImpData = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_SelectEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem_ViewEqui = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBarButton_SelectJour = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_SelectAsset = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_ImpData = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_SelectEqui = new System.Windows.Forms.ToolStripButton();
            this.toolBarButton_ViewEqui = new System.Windows.Forms.ToolStripButton();
            this.mainMenu_DisposalDoc.SuspendLayout();
            this.toolBar_DisposalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 48);
            this.panRelGradeDict1.Size = new System.Drawing.Size(1028, 631);
            this.panRelGradeDict1.AfterDelete += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterDelete);
            this.panRelGradeDict1.AfterSave += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterSave);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
            this.panRelGradeDict1.BeforeReturn += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeReturn);
            this.panRelGradeDict1.BeforePass += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforePass);
            this.panRelGradeDict1.AfterInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterInsert);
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
            this.menuItem_SelectAsset,
            this.menuItem_SelectJour,
            this.menuItem_ImpData});
            this.操作ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.操作ToolStripMenuItem.Name = "操作ToolStripMenuItem";
            this.操作ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.操作ToolStripMenuItem.Text = "操作(&A)";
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
            // ToolStripMenuItem_File
            // 
            this.ToolStripMenuItem_File.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
            this.ToolStripMenuItem_File.Size = new System.Drawing.Size(59, 20);
            this.ToolStripMenuItem_File.Text = "文件(&F)";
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
            // toolBar_DisposalDoc
            // 
            this.toolBar_DisposalDoc.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar_DisposalDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.toolBarButton_SelectJour,
            this.toolBarButton_SelectAsset,
            this.toolBarButton_ImpData,
            this.toolBarButton_SelectEqui,
            this.toolBarButton_ViewEqui});
            this.toolBar_DisposalDoc.Location = new System.Drawing.Point(84, 79);
            this.toolBar_DisposalDoc.Name = "toolBar_DisposalDoc";
            this.toolBar_DisposalDoc.Size = new System.Drawing.Size(78, 25);
            this.toolBar_DisposalDoc.TabIndex = 3;
            this.toolBar_DisposalDoc.Tag = "1";
            this.toolBar_DisposalDoc.Text = "toolStrip1";
            this.toolBar_DisposalDoc.Visible = false;
            this.toolBar_DisposalDoc.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_DisposalDoc_ItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBarButton_SelectJour
            // 
            this.toolBarButton_SelectJour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectJour.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectJour.Image")));
            this.toolBarButton_SelectJour.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectJour.Name = "toolBarButton_SelectJour";
            this.toolBarButton_SelectJour.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectJour.Tag = "SelectScrapJour";
            this.toolBarButton_SelectJour.Text = "台帐数据";
            this.toolBarButton_SelectJour.ToolTipText = "选择报废台帐数据";
            // 
            // toolBarButton_SelectAsset
            // 
            this.toolBarButton_SelectAsset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectAsset.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectAsset.Image")));
            this.toolBarButton_SelectAsset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectAsset.Name = "toolBarButton_SelectAsset";
            this.toolBarButton_SelectAsset.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectAsset.Tag = "SelectAsset";
            this.toolBarButton_SelectAsset.Text = "资产数据";
            this.toolBarButton_SelectAsset.ToolTipText = "选择资产台帐数据";
            // 
            // toolBarButton_ImpData
            // 
            this.toolBarButton_ImpData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_ImpData.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_ImpData.Image")));
            this.toolBarButton_ImpData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_ImpData.Name = "toolBarButton_ImpData";
            this.toolBarButton_ImpData.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_ImpData.Tag = "ImpData";
            this.toolBarButton_ImpData.Text = "导入资产";
            this.toolBarButton_ImpData.ToolTipText = "从盘点结果或数据收集导入资产";
            // 
            // toolBarButton_SelectEqui
            // 
            this.toolBarButton_SelectEqui.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_SelectEqui.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_SelectEqui.Image")));
            this.toolBarButton_SelectEqui.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_SelectEqui.Name = "toolBarButton_SelectEqui";
            this.toolBarButton_SelectEqui.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_SelectEqui.Tag = "SelectEqui";
            this.toolBarButton_SelectEqui.Text = "选择设备";
            this.toolBarButton_SelectEqui.ToolTipText = "选择设备";
            this.toolBarButton_SelectEqui.Visible = false;
            // 
            // toolBarButton_ViewEqui
            // 
            this.toolBarButton_ViewEqui.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBarButton_ViewEqui.Image = ((System.Drawing.Image)(resources.GetObject("toolBarButton_ViewEqui.Image")));
            this.toolBarButton_ViewEqui.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBarButton_ViewEqui.Name = "toolBarButton_ViewEqui";
            this.toolBarButton_ViewEqui.Size = new System.Drawing.Size(23, 22);
            this.toolBarButton_ViewEqui.Tag = "ViewEqui";
            this.toolBarButton_ViewEqui.Text = "处置设备";
            this.toolBarButton_ViewEqui.ToolTipText = "查看处置设备";
            this.toolBarButton_ViewEqui.Visible = false;
            // 
            // FrmAmScrapDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 679);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Controls.Add(this.mainMenu_DisposalDoc);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MainMenuStrip = this.mainMenu_DisposalDoc;
            this.Name = "FrmAmScrapDoc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "报废申请";
            this.Load += new System.EventHandler(this.FormAssetDisposalDoc_load);
            this.Controls.SetChildIndex(this.mainMenu_DisposalDoc, 0);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.mainMenu_DisposalDoc.ResumeLayout(false);
            this.mainMenu_DisposalDoc.PerformLayout();
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
