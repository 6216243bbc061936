namespace BeldaNia.UI.Disposal
{
    partial class FrmAmAddEmployee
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmAddEmployee));
            this.toolBar_DisposalDoc = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBar_DisposalDoc.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(891, 273);
            this.panRelGradeDict1.AfterGridInsert += new Sylelin.UI.Controls.AfterHandel(this.panRelGradeDict1_AfterInsert);
            this.panRelGradeDict1.BeforeSave += new Sylelin.UI.Controls.BeforeHandle(this.panRelGradeDict1_BeforeSave);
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
            this.imageList1.Images.SetKeyName(10, "SaveAs.ico");
            this.imageList1.Images.SetKeyName(11, "Tree.ico");
            this.imageList1.Images.SetKeyName(12, "");
            this.imageList1.Images.SetKeyName(13, "");
            this.imageList1.Images.SetKeyName(14, "");
            this.imageList1.Images.SetKeyName(15, "");
            this.imageList1.Images.SetKeyName(16, "");
            this.imageList1.Images.SetKeyName(17, "");
            this.imageList1.Images.SetKeyName(18, "");
            // 
            // toolBar_DisposalDoc
            // 
            this.toolBar_DisposalDoc.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar_DisposalDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_DisposalDoc.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolBar_DisposalDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4});
            this.toolBar_DisposalDoc.Location = new System.Drawing.Point(413, 133);
            this.toolBar_DisposalDoc.Name = "toolBar_DisposalDoc";
            this.toolBar_DisposalDoc.Size = new System.Drawing.Size(40, 25);
            this.toolBar_DisposalDoc.TabIndex = 8;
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
            // FrmAmAddEmployee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 297);
            this.Controls.Add(this.toolBar_DisposalDoc);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAmAddEmployee";
            this.Text = "FrmAmAddEmployee";
            this.Load += new System.EventHandler(this.FrmAmAddEmployee_Load);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolBar_DisposalDoc, 0);
            this.toolBar_DisposalDoc.ResumeLayout(false);
            this.toolBar_DisposalDoc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtBox_EmpNo = null;
        private System.Windows.Forms.TextBox txtBox_EmpName = null;
        private System.Windows.Forms.TextBox txtBox_Reason = null;
        private System.Windows.Forms.TextBox txtBox_DeptNo = null;
        private System.Windows.Forms.TextBox txtBox_EmpNo2 = null;
        private System.Windows.Forms.TextBox txtBox_EmpName2 = null;
        private System.Windows.Forms.TextBox txtBox_DeptNo2 = null;
        private System.Windows.Forms.TextBox txtBox_DeptName2 = null;
        private System.Windows.Forms.CheckBox ckBox_CreateABMUser = null;
        private System.Windows.Forms.Button btn_EmpNoHelp = null;
        private System.Windows.Forms.Button btn_DeptNo2Help = null;
        private System.Windows.Forms.Button btn_UserRole2Help = null;
        private System.Windows.Forms.CheckBox ckBox_IsInitPass = null;
        private System.Windows.Forms.CheckBox ckBox_IsUsed = null;
        private System.Windows.Forms.TextBox txtBox_UserRole2 = null;
        private System.Windows.Forms.TextBox txtBox_UserRole2Name = null;
        private System.Windows.Forms.TextBox txtBox_UserRole = null;
        private System.Windows.Forms.TextBox txtBox_SAPNo = null;
        private System.Windows.Forms.TextBox txtBox_SAPNo2 = null;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStrip toolBar_DisposalDoc;



    }
}
