namespace Solvivia.DirectArchive
{
    partial class FMapping
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioOutlook;
        private System.Windows.Forms.RadioButton radioFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Button bttSelectFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtPCField;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.ListView listViewFields;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colWert;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ComboBox cbxISeriesFeld;
        private System.Windows.Forms.Label lblTyp;
        private System.Windows.Forms.ComboBox cbxTypPC;
        private System.Windows.Forms.Label lblTypPC;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button butTest;
        private System.Windows.Forms.LinkLabel llbFormatRules;
        private System.Windows.Forms.GroupBox groupPCFormat;

        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioOutlook = new System.Windows.Forms.RadioButton();
            this.radioFile = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.bttSelectFile = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txtPCField = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.listViewFields = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colWert = new System.Windows.Forms.ColumnHeader();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.cbxISeriesFeld = new System.Windows.Forms.ComboBox();
            this.lblTyp = new System.Windows.Forms.Label();
            this.cbxTypPC = new System.Windows.Forms.ComboBox();
            this.lblTypPC = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.butTest = new System.Windows.Forms.Button();
            this.llbFormatRules = new System.Windows.Forms.LinkLabel();
            this.groupPCFormat = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupPCFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioOutlook);
            this.groupBox1.Controls.Add(this.radioFile);
            this.groupBox1.Location = new System.Drawing.Point(11, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(269, 45);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quelle";
            // 
            // radioOutlook
            // 
            this.radioOutlook.AutoSize = true;
            this.radioOutlook.Location = new System.Drawing.Point(102, 20);
            this.radioOutlook.Name = "radioOutlook";
            this.radioOutlook.Size = new System.Drawing.Size(62, 17);
            this.radioOutlook.TabIndex = 1;
            this.radioOutlook.TabStop = true;
            this.radioOutlook.Text = "Outlook";
            this.radioOutlook.UseVisualStyleBackColor = true;
            // 
            // radioFile
            // 
            this.radioFile.AutoSize = true;
            this.radioFile.Location = new System.Drawing.Point(7, 20);
            this.radioFile.Name = "radioFile";
            this.radioFile.Size = new System.Drawing.Size(50, 17);
            this.radioFile.TabIndex = 0;
            this.radioFile.TabStop = true;
            this.radioFile.Text = "Datei";
            this.radioFile.UseVisualStyleBackColor = true;
            this.radioFile.CheckedChanged += new System.EventHandler(this.radioFile_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Extrahiere Feld aus:";
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(56, 93);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(183, 30);
            this.lblFileName.TabIndex = 2;
            this.lblFileName.Text = "label2";
            // 
            // bttSelectFile
            // 
            this.bttSelectFile.Image = Solvivia.DirectArchive.Properties.Resources.search;
            this.bttSelectFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bttSelectFile.Location = new System.Drawing.Point(12, 72);
            this.bttSelectFile.Name = "bttSelectFile";
            this.bttSelectFile.Size = new System.Drawing.Size(38, 34);
            this.bttSelectFile.TabIndex = 41;
            this.bttSelectFile.UseVisualStyleBackColor = true;
            this.bttSelectFile.Click += new System.EventHandler(this.bttSelectFile_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 295);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "directarchiv Index:";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(60, 416);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 47;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(141, 415);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 48;
            this.button2.Text = "&Abbruch";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // txtPCField
            // 
            this.txtPCField.Location = new System.Drawing.Point(102, 259);
            this.txtPCField.Name = "txtPCField";
            this.txtPCField.Size = new System.Drawing.Size(178, 20);
            this.txtPCField.TabIndex = 50;
            this.txtPCField.Validating += new System.ComponentModel.CancelEventHandler(this.txtPCField_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 259);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "PC Feld:";
            // 
            // ofd
            // 
            this.ofd.FileName = "openFileDialog1";
            // 
            // listViewFields
            // 
            this.listViewFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colWert});
            this.listViewFields.FullRowSelect = true;
            this.listViewFields.Location = new System.Drawing.Point(11, 126);
            this.listViewFields.Name = "listViewFields";
            this.listViewFields.Size = new System.Drawing.Size(269, 107);
            this.listViewFields.TabIndex = 51;
            this.listViewFields.UseCompatibleStateImageBehavior = false;
            this.listViewFields.View = System.Windows.Forms.View.Details;
            this.listViewFields.DoubleClick += new System.EventHandler(this.listViewFields_DoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 100;
            // 
            // colWert
            // 
            this.colWert.Text = "Wert";
            this.colWert.Width = 160;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // cbxISeriesFeld
            // 
            this.cbxISeriesFeld.FormattingEnabled = true;
            this.cbxISeriesFeld.Location = new System.Drawing.Point(102, 295);
            this.cbxISeriesFeld.Name = "cbxISeriesFeld";
            this.cbxISeriesFeld.Size = new System.Drawing.Size(178, 21);
            this.cbxISeriesFeld.TabIndex = 53;
            this.cbxISeriesFeld.SelectedIndexChanged += new System.EventHandler(this.cbxISeriesFeld_SelectedIndexChanged);
            this.cbxISeriesFeld.SelectedValueChanged += new System.EventHandler(this.cbxISeriesFeld_SelectedValueChanged);
            this.cbxISeriesFeld.DropDown += new System.EventHandler(this.cbxISeriesFeld_DropDown);
            // 
            // lblTyp
            // 
            this.lblTyp.AutoSize = true;
            this.lblTyp.Location = new System.Drawing.Point(245, 431);
            this.lblTyp.Name = "lblTyp";
            this.lblTyp.Size = new System.Drawing.Size(35, 13);
            this.lblTyp.TabIndex = 55;
            this.lblTyp.Text = "lblTyp";
            this.lblTyp.Visible = false;
            this.lblTyp.Click += new System.EventHandler(this.lblTyp_Click);
            // 
            // cbxTypPC
            // 
            this.cbxTypPC.FormattingEnabled = true;
            this.cbxTypPC.Items.AddRange(new object[] {
            "dd.MM.yyyy HH:mm",
            "dd.MM.yyyy",
            "HH:mm",
            "HH:mm:ss"});
            this.cbxTypPC.Location = new System.Drawing.Point(103, 347);
            this.cbxTypPC.Name = "cbxTypPC";
            this.cbxTypPC.Size = new System.Drawing.Size(136, 21);
            this.cbxTypPC.TabIndex = 57;
            // 
            // lblTypPC
            // 
            this.lblTypPC.AutoSize = true;
            this.lblTypPC.Location = new System.Drawing.Point(15, 350);
            this.lblTypPC.Name = "lblTypPC";
            this.lblTypPC.Size = new System.Drawing.Size(82, 13);
            this.lblTypPC.TabIndex = 56;
            this.lblTypPC.Text = "Format PC Feld:";
            this.lblTypPC.Click += new System.EventHandler(this.lblTypPC_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 425);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 54;
            this.label4.Text = "Typ::";
            this.label4.Visible = false;
            // 
            // butTest
            // 
            this.butTest.Location = new System.Drawing.Point(233, 25);
            this.butTest.Name = "butTest";
            this.butTest.Size = new System.Drawing.Size(48, 23);
            this.butTest.TabIndex = 58;
            this.butTest.Text = "Test";
            this.butTest.UseVisualStyleBackColor = true;
            this.butTest.Click += new System.EventHandler(this.butTest_Click);
            // 
            // llbFormatRules
            // 
            this.llbFormatRules.AutoSize = true;
            this.llbFormatRules.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.llbFormatRules.Location = new System.Drawing.Point(88, 53);
            this.llbFormatRules.Name = "llbFormatRules";
            this.llbFormatRules.Size = new System.Drawing.Size(102, 13);
            this.llbFormatRules.TabIndex = 60;
            this.llbFormatRules.TabStop = true;
            this.llbFormatRules.Text = "Formatierungsregeln";
            this.llbFormatRules.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbFormatRules_LinkClicked);
            // 
            // groupPCFormat
            // 
            this.groupPCFormat.Controls.Add(this.llbFormatRules);
            this.groupPCFormat.Controls.Add(this.butTest);
            this.groupPCFormat.Location = new System.Drawing.Point(12, 325);
            this.groupPCFormat.Name = "groupPCFormat";
            this.groupPCFormat.Size = new System.Drawing.Size(284, 71);
            this.groupPCFormat.TabIndex = 61;
            this.groupPCFormat.TabStop = false;
            // 
            // FMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 453);
            this.Controls.Add(this.cbxTypPC);
            this.Controls.Add(this.lblTypPC);
            this.Controls.Add(this.lblTyp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbxISeriesFeld);
            this.Controls.Add(this.listViewFields);
            this.Controls.Add(this.txtPCField);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bttSelectFile);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupPCFormat);
            this.Name = "FMapping";
            this.Text = "Indexzuordnung";
            this.Load += new System.EventHandler(this.FMapping_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupPCFormat.ResumeLayout(false);
            this.groupPCFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
