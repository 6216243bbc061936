namespace BeldaNia.UI.Disposal
{
    partial class FrmAmDonateJour
    {
        private System.Windows.Forms.ToolStrip toolStrip_Dict;
        private System.Windows.Forms.ToolStripButton toolStripButton_Finished;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmDonateJour));
            this.toolStrip_Dict = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Finished = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Dict.SuspendLayout();
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Location = new System.Drawing.Point(0, 24);
            this.panRelGradeDict1.Size = new System.Drawing.Size(931, 618);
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
            // 
            // toolStrip_Dict
            // 
            this.toolStrip_Dict.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_Dict.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_Dict.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip_Dict.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Finished});
            this.toolStrip_Dict.Location = new System.Drawing.Point(450, 306);
            this.toolStrip_Dict.Name = "toolStrip_Dict";
            this.toolStrip_Dict.Size = new System.Drawing.Size(62, 31);
            this.toolStrip_Dict.TabIndex = 26;
            this.toolStrip_Dict.Tag = "1";
            this.toolStrip_Dict.Text = "toolStrip1";
            this.toolStrip_Dict.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_Dict_ItemClicked);
            // 
            // toolStripButton_Finished
            // 
            this.toolStripButton_Finished.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Finished.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Finished.Image")));
            this.toolStripButton_Finished.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Finished.Name = "toolStripButton_Finished";
            this.toolStripButton_Finished.Size = new System.Drawing.Size(28, 28);
            this.toolStripButton_Finished.Tag = "Finished";
            this.toolStripButton_Finished.Text = "数据关闭";
            this.toolStripButton_Finished.ToolTipText = "数据关闭";
            // 
            // FrmAmDonateJour
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(931, 642);
            this.Controls.Add(this.toolStrip_Dict);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAmDonateJour";
            this.Text = "FrmAmDonateJour";
            this.Load += new System.EventHandler(this.FrmAmDonateJour_Load);
            this.Controls.SetChildIndex(this.panRelGradeDict1, 0);
            this.Controls.SetChildIndex(this.toolStrip_Dict, 0);
            this.toolStrip_Dict.ResumeLayout(false);
            this.toolStrip_Dict.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
