namespace Solvivia.DirectArchive {
    partial class FProfileName {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FProfileName));
            this.lblProfileName = new System.Windows.Forms.Label();
            this.tbxProfileName = new System.Windows.Forms.TextBox();
            this.bttOK = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProfileName
            // 
            this.lblProfileName.AccessibleDescription = null;
            this.lblProfileName.AccessibleName = null;
            resources.ApplyResources(this.lblProfileName, "lblProfileName");
            this.lblProfileName.Font = null;
            this.lblProfileName.Name = "lblProfileName";
            // 
            // tbxProfileName
            // 
            this.tbxProfileName.AccessibleDescription = null;
            this.tbxProfileName.AccessibleName = null;
            resources.ApplyResources(this.tbxProfileName, "tbxProfileName");
            this.tbxProfileName.BackgroundImage = null;
            this.tbxProfileName.Font = null;
            this.tbxProfileName.Name = "tbxProfileName";
            // 
            // bttOK
            // 
            this.bttOK.AccessibleDescription = null;
            this.bttOK.AccessibleName = null;
            resources.ApplyResources(this.bttOK, "bttOK");
            this.bttOK.BackgroundImage = null;
            this.bttOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttOK.Font = null;
            this.bttOK.Name = "bttOK";
            this.bttOK.UseVisualStyleBackColor = true;
            // 
            // bttCancel
            // 
            this.bttCancel.AccessibleDescription = null;
            this.bttCancel.AccessibleName = null;
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.BackgroundImage = null;
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Font = null;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.UseVisualStyleBackColor = true;
            // 
            // FProfileName
            // 
            this.AcceptButton = this.bttOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.bttCancel;
            this.ControlBox = false;
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.bttOK);
            this.Controls.Add(this.tbxProfileName);
            this.Controls.Add(this.lblProfileName);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.Name = "FProfileName";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FProfileName_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProfileName;
        private System.Windows.Forms.TextBox tbxProfileName;
        private System.Windows.Forms.Button bttOK;
        private System.Windows.Forms.Button bttCancel;
    }
}
