/*
 * Fixed dialog for entering a disposal result: a card panel above an OK button and a Close button
 * whose DialogResult values are OK and Cancel. panCard1 is public, so the code that shows the
 * dialog can reach the card.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sylelin.UI.Controls;

namespace BeldaNia.UI.Disposal
{
    public class FrmAmScrapDisposalResultDlg : Form
    {
        private Sylelin.UI.Controls.PanButton panButton1;
        private Sylelin.UI.Controls.PanButton panButton2;
        public Sylelin.UI.Controls.PanCard panCard1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panButton1 = new Sylelin.UI.Controls.PanButton();
            this.panButton2 = new Sylelin.UI.Controls.PanButton();
            this.panCard1 = new Sylelin.UI.Controls.PanCard();
            this.SuspendLayout();
            // 
            // panButton1
            // 
            this.panButton1.BorderColor = System.Drawing.SystemColors.Control;
            this.panButton1.ButtonColor = System.Drawing.SystemColors.Control;
            this.panButton1.ButtonFontColor = System.Drawing.SystemColors.WindowText;
            this.panButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.panButton1.DisableButtonColor = System.Drawing.SystemColors.Control;
            this.panButton1.DisableButtonFontColor = System.Drawing.SystemColors.Highlight;
            this.panButton1.Location = new System.Drawing.Point(82, 265);
            this.panButton1.Name = "panButton1";
            this.panButton1.Size = new System.Drawing.Size(75, 23);
            this.panButton1.TabIndex = 9;
            this.panButton1.Text = "确定(&O)";
            this.panButton1.UseVisualStyleBackColor = true;
            // 
            // panButton2
            // 
            this.panButton2.BorderColor = System.Drawing.SystemColors.Control;
            this.panButton2.ButtonColor = System.Drawing.SystemColors.Control;
            this.panButton2.ButtonFontColor = System.Drawing.SystemColors.WindowText;
            this.panButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panButton2.DisableButtonColor = System.Drawing.SystemColors.Control;
            this.panButton2.DisableButtonFontColor = System.Drawing.SystemColors.Highlight;
            this.panButton2.Location = new System.Drawing.Point(194, 265);
            this.panButton2.Name = "panButton2";
            this.panButton2.Size = new System.Drawing.Size(75, 23);
            this.panButton2.TabIndex = 10;
            this.panButton2.Text = "关闭(&C)";
            this.panButton2.UseVisualStyleBackColor = true;
            // 
            // panCard1
            // 
            this.panCard1.CardControlNamePrefix = "Edit";
            this.panCard1.CardTitle = "";
            this.panCard1.CurrentRowIndex = -1;
            this.panCard1.Data = null;
            this.panCard1.Entity = "";
            this.panCard1.Location = new System.Drawing.Point(15, 9);
            this.panCard1.Name = "panCard1";
            this.panCard1.RetrieveAfterSave = true;
            this.panCard1.Size = new System.Drawing.Size(335, 248);
            this.panCard1.StyleXml = null;
            this.panCard1.TabIndex = 12;
            this.panCard1.UiType = "";
            // 
            // FrmAmScrapDisposalResultDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 293);
            this.Controls.Add(this.panButton2);
            this.Controls.Add(this.panButton1);
            this.Controls.Add(this.panCard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDisposalResultDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "处置结果录入";
            this.Load += new System.EventHandler(this.FormDisposalResultDlg_Load);
            this.ResumeLayout(false);
        }

        public FrmAmScrapDisposalResultDlg()
        {
            InitializeComponent();
        }

        private void FormDisposalResultDlg_Load(object sender, EventArgs e)
        {
            // The designer leaves UiType empty. It is set here before BuildStyle, and the card's
            // controls are then enabled for input.
            this.panCard1.UiType = "DisposalResultDlg";
            this.panCard1.BuildStyle();
            this.panCard1.SetControlsEnabled(true);
        }
    }
}
