namespace BeldaNia.UI.Disposal
{
    partial class FrmLinkEqui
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectEqui = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAddAsset = new System.Windows.Forms.Button();
            this.btnDeleteAsset = new System.Windows.Forms.Button();
            this.gridEqui = new Sylelin.UI.Controls.PanEntityDataGridView();
            this.gridAsset = new Sylelin.UI.Controls.PanEntityDataGridView();
            this.btnDeleteEqui = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEqui = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelAssetButton = new System.Windows.Forms.Panel();
            this.panelAsset = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.gridEqui)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAsset)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelEqui.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelAssetButton.SuspendLayout();
            this.panelAsset.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "设备列表：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "设备关联资产列表：";
            // 
            // btnSelectEqui
            // 
            this.btnSelectEqui.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnSelectEqui.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectEqui.Location = new System.Drawing.Point(4, 3);
            this.btnSelectEqui.Name = "btnSelectEqui";
            this.btnSelectEqui.Size = new System.Drawing.Size(85, 23);
            this.btnSelectEqui.TabIndex = 4;
            this.btnSelectEqui.Text = "添加设备(&S)";
            this.btnSelectEqui.UseVisualStyleBackColor = true;
            this.btnSelectEqui.Click += new System.EventHandler(this.btnSelectEqui_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnOk.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(448, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAddAsset
            // 
            this.btnAddAsset.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnAddAsset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddAsset.Location = new System.Drawing.Point(4, 1);
            this.btnAddAsset.Name = "btnAddAsset";
            this.btnAddAsset.Size = new System.Drawing.Size(85, 23);
            this.btnAddAsset.TabIndex = 7;
            this.btnAddAsset.Text = "添加资产(&I)";
            this.btnAddAsset.UseVisualStyleBackColor = true;
            this.btnAddAsset.Click += new System.EventHandler(this.btnAddAsset_Click);
            // 
            // btnDeleteAsset
            // 
            this.btnDeleteAsset.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnDeleteAsset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteAsset.Location = new System.Drawing.Point(91, 1);
            this.btnDeleteAsset.Name = "btnDeleteAsset";
            this.btnDeleteAsset.Size = new System.Drawing.Size(81, 23);
            this.btnDeleteAsset.TabIndex = 8;
            this.btnDeleteAsset.Text = "删除资产(&R)";
            this.btnDeleteAsset.UseVisualStyleBackColor = true;
            this.btnDeleteAsset.Click += new System.EventHandler(this.btnDeleteAsset_Click);
            // 
            // gridEqui
            // 
            this.gridEqui.AllowSorting = false;
            this.gridEqui.AllowUserToAddRows = false;
            this.gridEqui.BatchInsert = false;
            this.gridEqui.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEqui.ColumnNamePrefix = "";
            this.gridEqui.Condition = "";
            this.gridEqui.CurrentPage = 0;
            this.gridEqui.Data = null;
            this.gridEqui.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEqui.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridEqui.Entity = "";
            this.gridEqui.GridState = Sylelin.UI.Controls.State.Normal;
            this.gridEqui.HandleMode = 1;
            this.gridEqui.InitRowFilter = " ((RowState <> \'Delete\' and RowState <>\'Deleted\') or RowState is null) and 1=1 ";
            this.gridEqui.IsAppendColumnNamePrefix = true;
            this.gridEqui.JoinSql = "";
            this.gridEqui.Location = new System.Drawing.Point(0, 30);
            this.gridEqui.Name = "gridEqui";
            this.gridEqui.NeedPage = false;
            this.gridEqui.PageCountCached = 0;
            this.gridEqui.PageRowCount = 0;
            this.gridEqui.RefFunction = "";
            this.gridEqui.RetrieveAfterSave = true;
            this.gridEqui.RowTemplate.Height = 23;
            this.gridEqui.ShowCellErrors = false;
            this.gridEqui.ShowRowErrors = false;
            this.gridEqui.Size = new System.Drawing.Size(661, 228);
            this.gridEqui.SortList = "";
            this.gridEqui.SqlCondition = "";
            this.gridEqui.StyleXml = null;
            this.gridEqui.SysStyleXml = null;
            this.gridEqui.TabIndex = 0;
            this.gridEqui.UiType = "";
            this.gridEqui.ValidateBeforeSave = true;
            this.gridEqui.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEqui_CellValueChanged);
            this.gridEqui.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEqui_CellClick);
            // 
            // gridAsset
            // 
            this.gridAsset.AllowSorting = false;
            this.gridAsset.AllowUserToAddRows = false;
            this.gridAsset.BatchInsert = false;
            this.gridAsset.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAsset.ColumnNamePrefix = "";
            this.gridAsset.Condition = "";
            this.gridAsset.CurrentPage = 0;
            this.gridAsset.Data = null;
            this.gridAsset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAsset.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridAsset.Entity = "";
            this.gridAsset.GridState = Sylelin.UI.Controls.State.Normal;
            this.gridAsset.HandleMode = 1;
            this.gridAsset.InitRowFilter = " ((RowState <> \'Delete\' and RowState <>\'Deleted\') or RowState is null) and 1=1 ";
            this.gridAsset.IsAppendColumnNamePrefix = false;
            this.gridAsset.JoinSql = "";
            this.gridAsset.Location = new System.Drawing.Point(0, 29);
            this.gridAsset.Name = "gridAsset";
            this.gridAsset.NeedPage = false;
            this.gridAsset.PageCountCached = 0;
            this.gridAsset.PageRowCount = 0;
            this.gridAsset.RefFunction = "";
            this.gridAsset.RetrieveAfterSave = true;
            this.gridAsset.RowTemplate.Height = 23;
            this.gridAsset.Size = new System.Drawing.Size(661, 150);
            this.gridAsset.SortList = "";
            this.gridAsset.SqlCondition = "";
            this.gridAsset.StyleXml = null;
            this.gridAsset.SysStyleXml = null;
            this.gridAsset.TabIndex = 9;
            this.gridAsset.UiType = "";
            this.gridAsset.ValidateBeforeSave = true;
            // 
            // btnDeleteEqui
            // 
            this.btnDeleteEqui.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnDeleteEqui.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteEqui.Location = new System.Drawing.Point(91, 3);
            this.btnDeleteEqui.Name = "btnDeleteEqui";
            this.btnDeleteEqui.Size = new System.Drawing.Size(81, 23);
            this.btnDeleteEqui.TabIndex = 11;
            this.btnDeleteEqui.Text = "删除设备(&D)";
            this.btnDeleteEqui.UseVisualStyleBackColor = true;
            this.btnDeleteEqui.Click += new System.EventHandler(this.btnDeleteEqui_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(550, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridEqui);
            this.panel1.Controls.Add(this.panelEqui);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(661, 286);
            this.panel1.TabIndex = 12;
            // 
            // panelEqui
            // 
            this.panelEqui.Controls.Add(this.btnDeleteEqui);
            this.panelEqui.Controls.Add(this.btnSelectEqui);
            this.panelEqui.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEqui.Location = new System.Drawing.Point(0, 258);
            this.panelEqui.Name = "panelEqui";
            this.panelEqui.Size = new System.Drawing.Size(661, 28);
            this.panelEqui.TabIndex = 13;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(661, 30);
            this.panel4.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridAsset);
            this.panel2.Controls.Add(this.panelAssetButton);
            this.panel2.Controls.Add(this.panelAsset);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 286);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(661, 209);
            this.panel2.TabIndex = 13;
            // 
            // panelAssetButton
            // 
            this.panelAssetButton.Controls.Add(this.btnDeleteAsset);
            this.panelAssetButton.Controls.Add(this.btnAddAsset);
            this.panelAssetButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAssetButton.Location = new System.Drawing.Point(0, 179);
            this.panelAssetButton.Name = "panelAssetButton";
            this.panelAssetButton.Size = new System.Drawing.Size(661, 30);
            this.panelAssetButton.TabIndex = 11;
            // 
            // panelAsset
            // 
            this.panelAsset.Controls.Add(this.label2);
            this.panelAsset.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAsset.Location = new System.Drawing.Point(0, 0);
            this.panelAsset.Name = "panelAsset";
            this.panelAsset.Size = new System.Drawing.Size(661, 29);
            this.panelAsset.TabIndex = 10;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnClose);
            this.panel3.Controls.Add(this.btnOk);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 495);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(661, 39);
            this.panel3.TabIndex = 12;
            // 
            // FrmLinkEqui
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(661, 534);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLinkEqui";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "申请处置设备列表";
            this.Load += new System.EventHandler(this.FrmLinkEqui_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLinkEqui_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridEqui)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAsset)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelEqui.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panelAssetButton.ResumeLayout(false);
            this.panelAsset.ResumeLayout(false);
            this.panelAsset.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Sylelin.UI.Controls.PanEntityDataGridView gridEqui;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAddAsset;
        private System.Windows.Forms.Button btnDeleteAsset;
        private System.Windows.Forms.Button btnSelectEqui;
        private System.Windows.Forms.Button btnDeleteEqui;
        public Sylelin.UI.Controls.PanEntityDataGridView gridAsset;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelEqui;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panelAsset;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelAssetButton;
    }
}
