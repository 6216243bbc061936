namespace BeldaNia.UI.Disposal
{
    partial class FrmAmAddDepartment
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAmAddDepartment));
            this.SuspendLayout();
            // 
            // panRelGradeDict1
            // 
            this.panRelGradeDict1.DispCardTitle = true;
            this.panRelGradeDict1.DispGridTitle = true;
            this.panRelGradeDict1.Size = new System.Drawing.Size(432, 361);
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
            // FrmAmAddDepartment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 361);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmAmAddDepartment";
            this.Text = "FrmAmAddDepartment";
            this.Load += new System.EventHandler(this.FrmAmAddDepartment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
