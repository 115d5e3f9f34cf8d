namespace Solvivia.DirectArchive
{
    partial class FPassword
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPassword));
            this.txbPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chbSavePassword = new System.Windows.Forms.CheckBox();
            this.bttCancel = new System.Windows.Forms.Button();
            this.bttOK = new System.Windows.Forms.Button();
            this.txbConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lblSystemConnected = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txbPassword
            // 
            resources.ApplyResources(this.txbPassword, "txbPassword");
            this.txbPassword.Name = "txbPassword";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // chbSavePassword
            // 
            resources.ApplyResources(this.chbSavePassword, "chbSavePassword");
            this.chbSavePassword.Name = "chbSavePassword";
            this.chbSavePassword.UseVisualStyleBackColor = true;
            this.chbSavePassword.CheckedChanged += new System.EventHandler(this.chbSavePassword_CheckedChanged);
            // 
            // bttCancel
            // 
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.UseVisualStyleBackColor = true;
            // 
            // bttOK
            // 
            resources.ApplyResources(this.bttOK, "bttOK");
            this.bttOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttOK.Name = "bttOK";
            this.bttOK.UseVisualStyleBackColor = true;
            // 
            // txbConfirmPassword
            // 
            resources.ApplyResources(this.txbConfirmPassword, "txbConfirmPassword");
            this.txbConfirmPassword.Name = "txbConfirmPassword";
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // lblSystemConnected
            // 
            resources.ApplyResources(this.lblSystemConnected, "lblSystemConnected");
            this.lblSystemConnected.Name = "lblSystemConnected";
            // 
            // FPassword
            // 
            this.AcceptButton = this.bttOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttCancel;
            this.Controls.Add(this.lblSystemConnected);
            this.Controls.Add(this.txbConfirmPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.bttOK);
            this.Controls.Add(this.chbSavePassword);
            this.Controls.Add(this.txbPassword);
            this.Controls.Add(this.lblPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPassword";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FPassword_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txbPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.CheckBox chbSavePassword;
        private System.Windows.Forms.Button bttCancel;
        private System.Windows.Forms.Button bttOK;
        private System.Windows.Forms.TextBox txbConfirmPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.Label lblSystemConnected;
    }
}
