using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages;
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    partial class UnknownUPModule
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tblTop = new System.Windows.Forms.TableLayoutPanel();
            this.tblUpper = new System.Windows.Forms.TableLayoutPanel();
            this.tblModuleInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblRevisionVal = new System.Windows.Forms.Label();
            this.lblRevision = new System.Windows.Forms.Label();
            this.lblCatalogIdVal = new System.Windows.Forms.Label();
            this.lblCatalogId = new System.Windows.Forms.Label();
            this.lblVendorIDVal = new System.Windows.Forms.Label();
            this.lblVendorID = new System.Windows.Forms.Label();
            this.tblExtendedInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblWarningText = new System.Windows.Forms.Label();
            this.lblInfoIcon = new System.Windows.Forms.Label();
            this.vendorMgr = new RA.CCW.UI.Framework.LabeledLabelMgr(this.components);
            this.catalogIDMgr = new RA.CCW.UI.Framework.LabeledLabelMgr(this.components);
            this.revisionMgr = new RA.CCW.UI.Framework.LabeledLabelMgr(this.components);
            this.tblTop.SuspendLayout();
            this.tblUpper.SuspendLayout();
            this.tblModuleInfo.SuspendLayout();
            this.tblExtendedInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblTop
            // 
            this.tblTop.AutoScroll = false;
            this.tblTop.ColumnCount = 1;
            this.tblTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblTop.Controls.Add(this.tblUpper, 0, 0);
            this.tblTop.Controls.Add(this.tblExtendedInfo, 0, 1);
            this.tblTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblTop.Location = new System.Drawing.Point(0, 0);
            this.tblTop.Name = "tblTop";
            this.tblTop.RowCount = 2;
            this.tblTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblTop.Size = new System.Drawing.Size(395, 209);
            this.tblTop.TabIndex = 0;
            // 
            // tblUpper
            // 
            this.tblUpper.ColumnCount = 2;
            this.tblUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tblUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblUpper.Controls.Add(this.tblModuleInfo, 0, 0);
            this.tblUpper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblUpper.Location = new System.Drawing.Point(0, 3);
            this.tblUpper.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tblUpper.Name = "tblUpper";
            this.tblUpper.RowCount = 1;
            this.tblUpper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblUpper.Size = new System.Drawing.Size(392, 94);
            this.tblUpper.TabIndex = 0;
            // 
            // tblModuleInfo
            // 
            this.tblModuleInfo.ColumnCount = 2;
            this.tblModuleInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblModuleInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblModuleInfo.Controls.Add(this.lblRevisionVal, 1, 2);
            this.tblModuleInfo.Controls.Add(this.lblRevision, 0, 2);
            this.tblModuleInfo.Controls.Add(this.lblCatalogIdVal, 1, 1);
            this.tblModuleInfo.Controls.Add(this.lblCatalogId, 0, 1);
            this.tblModuleInfo.Controls.Add(this.lblVendorIDVal, 1, 0);
            this.tblModuleInfo.Controls.Add(this.lblVendorID, 0, 0);
            this.tblModuleInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblModuleInfo.Location = new System.Drawing.Point(0, 3);
            this.tblModuleInfo.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tblModuleInfo.Name = "tblModuleInfo";
            this.tblModuleInfo.RowCount = 3;
            this.tblModuleInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tblModuleInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tblModuleInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tblModuleInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblModuleInfo.Size = new System.Drawing.Size(197, 88);
            this.tblModuleInfo.TabIndex = 0;
            // 
            // lblRevisionVal
            // 
            this.lblRevisionVal.AutoSize = true;
            this.lblRevisionVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRevisionVal.Location = new System.Drawing.Point(84, 58);
            this.lblRevisionVal.Name = "lblRevisionVal";
            this.lblRevisionVal.Size = new System.Drawing.Size(110, 30);
            this.lblRevisionVal.TabIndex = 5;
            this.lblRevisionVal.Text = "Unknown";
            // 
            // lblRevision
            // 
            this.lblRevision.AutoSize = true;
            this.lblRevision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRevision.Location = new System.Drawing.Point(3, 58);
            this.lblRevision.Name = "lblRevision";
            this.lblRevision.Size = new System.Drawing.Size(75, 30);
            this.lblRevision.TabIndex = 4;
            this.lblRevision.Text = "Revision:";
            // 
            // lblCatalogIdVal
            // 
            this.lblCatalogIdVal.AutoSize = true;
            this.lblCatalogIdVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCatalogIdVal.Location = new System.Drawing.Point(84, 29);
            this.lblCatalogIdVal.Name = "lblCatalogIdVal";
            this.lblCatalogIdVal.Size = new System.Drawing.Size(110, 29);
            this.lblCatalogIdVal.TabIndex = 3;
            this.lblCatalogIdVal.Text = "Unknown";
            // 
            // lblCatalogId
            // 
            this.lblCatalogId.AutoSize = true;
            this.lblCatalogId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCatalogId.Location = new System.Drawing.Point(3, 29);
            this.lblCatalogId.Name = "lblCatalogId";
            this.lblCatalogId.Size = new System.Drawing.Size(75, 29);
            this.lblCatalogId.TabIndex = 2;
            this.lblCatalogId.Text = "Catalog ID:";
            // 
            // lblVendorIDVal
            // 
            this.lblVendorIDVal.AutoSize = true;
            this.lblVendorIDVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVendorIDVal.Location = new System.Drawing.Point(84, 0);
            this.lblVendorIDVal.Name = "lblVendorIDVal";
            this.lblVendorIDVal.Size = new System.Drawing.Size(110, 29);
            this.lblVendorIDVal.TabIndex = 1;
            this.lblVendorIDVal.Text = "Unknown";
            // 
            // lblVendorID
            // 
            this.lblVendorID.AutoSize = true;
            this.lblVendorID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVendorID.Location = new System.Drawing.Point(3, 0);
            this.lblVendorID.Name = "lblVendorID";
            this.lblVendorID.Size = new System.Drawing.Size(75, 29);
            this.lblVendorID.TabIndex = 0;
            this.lblVendorID.Text = "Vendor Name:";
            // 
            // tblExtendedInfo
            // 
            this.tblExtendedInfo.ColumnCount = 2;
            this.tblExtendedInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblExtendedInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblExtendedInfo.Controls.Add(this.lblWarningText, 1, 0);
            this.tblExtendedInfo.Controls.Add(this.lblInfoIcon, 0, 0);
            this.tblExtendedInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblExtendedInfo.Location = new System.Drawing.Point(0, 103);
            this.tblExtendedInfo.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tblExtendedInfo.Name = "tblExtendedInfo";
            this.tblExtendedInfo.RowCount = 1;
            this.tblExtendedInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblExtendedInfo.Size = new System.Drawing.Size(392, 103);
            this.tblExtendedInfo.TabIndex = 0;
            // 
            // lblWarningText
            // 
            this.lblWarningText.Location = new System.Drawing.Point(29, 0);
            this.lblWarningText.Name = "lblWarningText";
            this.lblWarningText.Size = new System.Drawing.Size(350, 103);
            this.lblWarningText.TabIndex = 1;
            this.lblWarningText.Text = "Unknown module cannot be configured.\r\n\r\nUpgrade the firmware or CCW to a version" +
                " that supports this module, and ensure the module package is installed.";
            // 
            // lblInfoIcon
            // 
            this.lblInfoIcon.Image = global::TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.Properties.Resources.SmallInfo;
            this.lblInfoIcon.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblInfoIcon.Location = new System.Drawing.Point(3, 0);
            this.lblInfoIcon.Name = "lblInfoIcon";
            this.lblInfoIcon.Size = new System.Drawing.Size(20, 20);
            this.lblInfoIcon.TabIndex = 0;
            // 
            // vendorMgr
            // 
            this.vendorMgr.Label = this.lblVendorID;
            this.vendorMgr.PostProcessDisplay = null;
            this.vendorMgr.PropDesc = null;
            this.vendorMgr.ValueLabel = this.lblVendorIDVal;
            // 
            // catalogIDMgr
            // 
            this.catalogIDMgr.Label = this.lblCatalogId;
            this.catalogIDMgr.PostProcessDisplay = null;
            this.catalogIDMgr.PropDesc = null;
            this.catalogIDMgr.ValueLabel = this.lblCatalogIdVal;
            // 
            // revisionMgr
            // 
            this.revisionMgr.Label = this.lblRevision;
            this.revisionMgr.PostProcessDisplay = null;
            this.revisionMgr.PropDesc = null;
            this.revisionMgr.ValueLabel = this.lblRevisionVal;
            // 
            // UnknownUPModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(370, 208);
            this.Controls.Add(this.tblTop);
            this.Name = "UnknownUPModule";
            this.Size = new System.Drawing.Size(395, 209);
            this.tblTop.ResumeLayout(false);
            this.tblTop.PerformLayout();
            this.tblUpper.ResumeLayout(false);
            this.tblModuleInfo.ResumeLayout(false);
            this.tblModuleInfo.PerformLayout();
            this.tblExtendedInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblTop;
        private System.Windows.Forms.TableLayoutPanel tblUpper;
        private System.Windows.Forms.TableLayoutPanel tblModuleInfo;
        private System.Windows.Forms.TableLayoutPanel tblExtendedInfo;
        private System.Windows.Forms.Label lblRevisionVal;
        private System.Windows.Forms.Label lblRevision;
        private System.Windows.Forms.Label lblCatalogIdVal;
        private System.Windows.Forms.Label lblCatalogId;
        private System.Windows.Forms.Label lblVendorIDVal;
        private System.Windows.Forms.Label lblVendorID;
        private System.Windows.Forms.Label lblInfoIcon;
        private System.Windows.Forms.Label lblWarningText;
        protected RA.CCW.UI.Framework.LabeledLabelMgr vendorMgr;
        protected RA.CCW.UI.Framework.LabeledLabelMgr catalogIDMgr;
        protected RA.CCW.UI.Framework.LabeledLabelMgr revisionMgr;
    }
}
