namespace OlDirArcEx
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Microsoft.Office.Tools.Ribbon;

    public partial class DirArcUploadRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components;
        internal RibbonTab tab1;
        internal RibbonGroup GroupDirArcUpload;
        internal RibbonLabel label1;
        internal RibbonDropDown dropDownArc;
        internal RibbonSeparator separator1;
        internal RibbonButton btnArchiveAll;
        internal RibbonButton btnAllAttachments;
        internal RibbonMenu menu1;

        public DirArcUploadRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
            Microsoft.Office.Tools.Ribbon.RibbonButton button = Factory.CreateRibbonButton();
            button.Label = "Dynamic Button";
            this.GroupDirArcUpload.Items.Add(button);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.GroupDirArcUpload = this.Factory.CreateRibbonGroup();
            this.label1 = this.Factory.CreateRibbonLabel();
            this.dropDownArc = this.Factory.CreateRibbonDropDown();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.btnArchiveAll = this.Factory.CreateRibbonButton();
            this.btnAllAttachments = this.Factory.CreateRibbonButton();
            this.menu1 = this.Factory.CreateRibbonMenu();
            this.tab1.SuspendLayout();
            this.GroupDirArcUpload.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.GroupDirArcUpload);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // GroupDirArcUpload
            // 
            this.GroupDirArcUpload.Items.Add(this.label1);
            this.GroupDirArcUpload.Items.Add(this.dropDownArc);
            this.GroupDirArcUpload.Items.Add(this.separator1);
            this.GroupDirArcUpload.Items.Add(this.btnArchiveAll);
            this.GroupDirArcUpload.Items.Add(this.btnAllAttachments);
            this.GroupDirArcUpload.Items.Add(this.menu1);
            this.GroupDirArcUpload.Label = "DirectArchiv";
            this.GroupDirArcUpload.Name = "GroupDirArcUpload";
            // 
            // label1
            // 
            this.label1.Label = "Archiv";
            this.label1.Name = "label1";
            // 
            // dropDownArc
            // 
            this.dropDownArc.Label = "dropDown1";
            this.dropDownArc.Name = "dropDownArc";
            this.dropDownArc.ShowLabel = false;
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // btnArchiveAll
            // 
            this.btnArchiveAll.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnArchiveAll.Label = "Alles als ein Eintrag";
            this.btnArchiveAll.Name = "btnArchiveAll";
            this.btnArchiveAll.OfficeImageId = "FileManageMenu";
            this.btnArchiveAll.ScreenTip = "Archiviert Email mit Anhänge zusammen";
            this.btnArchiveAll.ShowImage = true;
            this.btnArchiveAll.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnArchiveAll_Click);
            // 
            // btnAllAttachments
            // 
            this.btnAllAttachments.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAllAttachments.Label = "Nur Anhänge";
            this.btnAllAttachments.Name = "btnAllAttachments";
            this.btnAllAttachments.OfficeImageId = "FormulaMoreFunctionsMenu";
            this.btnAllAttachments.ShowImage = true;
            this.btnAllAttachments.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAllAttachments_Click);
            // 
            // menu1
            // 
            this.menu1.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.menu1.Dynamic = true;
            this.menu1.Label = "Anhänge";
            this.menu1.Name = "menu1";
            this.menu1.OfficeImageId = "AttachItem";
            this.menu1.ShowImage = true;
            // 
            // DirArcUploadRibbon
            // 
            this.Name = "DirArcUploadRibbon";
            this.RibbonType = "Microsoft.Outlook.Mail.Read";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.DirArcUploadRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.GroupDirArcUpload.ResumeLayout(false);
            this.GroupDirArcUpload.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
