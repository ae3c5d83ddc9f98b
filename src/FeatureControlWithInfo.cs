/*
 * Shows a device's vendor, catalog number and revision as three caption/value rows in a two-column
 * table docked at the top. Each row is bound through a LabeledLabelMgr whose PropDesc starts null
 * and is assigned from a ConfigPresenter in UpdatePresenterInfo. Value-change notifications go to
 * the base handler, except catalog ID changes.
 */
using RA.CCW.UI.Framework;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using System.Runtime.InteropServices;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[Designer("System.Windows.Forms.Design.UserControlDocumentDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(IRootDesigner))]
	[DesignerCategory("FeatureControlBase")]
	[DefaultEvent("Load")]
	[Designer(typeof(ControlDesigner))]
	public class FeatureControlWithInfo : CCWUserControl
	{
		private IContainer components;

		private TableLayoutPanel commonPropsPnl;

		private Label vendorPropLbl;

		private Label vendorValueLbl;

		private Label catalogIDPropLbl;

		private Label catalogIDValueLbl;

		private Label revisionPropLbl;

		private Label revisionValueLbl;

		/// <summary>
		/// Protected so derived controls can replace a row's PropDesc after this class has bound
		/// it.
		/// </summary>
		protected LabeledLabelMgr vendorMgr;

		protected LabeledLabelMgr catalogIDMgr;

		protected LabeledLabelMgr revisionMgr;

		public FeatureControlWithInfo()
		{
            InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (base.DesignMode)
			{
				// Only the minimum width changes, to 200, so the designer shows both columns; the
				// existing minimum height is kept.
				commonPropsPnl.MinimumSize = new Size(200, commonPropsPnl.MinimumSize.Height);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
		}

		protected override void UpdatePresenterInfo()
		{
			base.UpdatePresenterInfo();
			ConfigPresenter presenter = GetPresenter<ConfigPresenter>();
			// Without a ConfigPresenter the three managers keep whatever PropDesc they already
			// hold.
			if (presenter != null)
			{
				vendorMgr.PropDesc = presenter.VendorNameProp;
				catalogIDMgr.PropDesc = presenter.CatalogIDProp;
				revisionMgr.PropDesc = presenter.FWOSRevProp;
			}
		}

		protected override void HandleValueChanged(PresenterBase presenter, ValueChangedEventArgs e)
		{
			bool skipBaseAction = false;
			ConfigPresenter cPresenter = presenter as ConfigPresenter;
			// Catalog ID changes from a ConfigPresenter are not forwarded to the base handler;
			// changes from any other presenter type still are.
			if (cPresenter != null && e.NewValue.PropDesc == cPresenter.CatalogIDProp)
			{
				skipBaseAction = true;
			}
			if (!skipBaseAction)
			{
				base.HandleValueChanged(presenter, e);
			}
		}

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
            this.components = new System.ComponentModel.Container();
            this.commonPropsPnl = new System.Windows.Forms.TableLayoutPanel();
            this.vendorPropLbl = new System.Windows.Forms.Label();
            this.catalogIDPropLbl = new System.Windows.Forms.Label();
            this.revisionPropLbl = new System.Windows.Forms.Label();
            this.vendorValueLbl = new System.Windows.Forms.Label();
            this.catalogIDValueLbl = new System.Windows.Forms.Label();
            this.revisionValueLbl = new System.Windows.Forms.Label();
            this.vendorMgr = new RA.CCW.UI.Framework.LabeledLabelMgr(this.components);
            this.catalogIDMgr = new RA.CCW.UI.Framework.LabeledLabelMgr(this.components);
            this.revisionMgr = new RA.CCW.UI.Framework.LabeledLabelMgr(this.components);
            this.commonPropsPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // commonPropsPnl
            // 
            this.commonPropsPnl.AutoSize = true;
            this.commonPropsPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commonPropsPnl.ColumnCount = 2;
            this.commonPropsPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.commonPropsPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.commonPropsPnl.Controls.Add(this.vendorPropLbl, 0, 0);
            this.commonPropsPnl.Controls.Add(this.catalogIDPropLbl, 0, 1);
            this.commonPropsPnl.Controls.Add(this.revisionPropLbl, 0, 2);
            this.commonPropsPnl.Controls.Add(this.vendorValueLbl, 1, 0);
            this.commonPropsPnl.Controls.Add(this.catalogIDValueLbl, 1, 1);
            this.commonPropsPnl.Controls.Add(this.revisionValueLbl, 1, 2);
            this.commonPropsPnl.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonPropsPnl.Location = new System.Drawing.Point(0, 0);
            this.commonPropsPnl.Margin = new System.Windows.Forms.Padding(0);
            this.commonPropsPnl.Name = "commonPropsPnl";
            this.commonPropsPnl.RowCount = 3;
            this.commonPropsPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.commonPropsPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.commonPropsPnl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.commonPropsPnl.Size = new System.Drawing.Size(170, 63);
            this.commonPropsPnl.TabIndex = 1;
            // 
            // vendorPropLbl
            // 
            this.vendorPropLbl.AutoSize = true;
            this.vendorPropLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vendorPropLbl.Location = new System.Drawing.Point(4, 4);
            this.vendorPropLbl.Margin = new System.Windows.Forms.Padding(4);
            this.vendorPropLbl.Name = "vendorPropLbl";
            this.vendorPropLbl.Size = new System.Drawing.Size(86, 13);
            this.vendorPropLbl.TabIndex = 0;
            this.vendorPropLbl.Text = "Vendor:";
            this.vendorPropLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // catalogIDPropLbl
            // 
            this.catalogIDPropLbl.AutoSize = true;
            this.catalogIDPropLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catalogIDPropLbl.Location = new System.Drawing.Point(4, 25);
            this.catalogIDPropLbl.Margin = new System.Windows.Forms.Padding(4);
            this.catalogIDPropLbl.Name = "catalogIDPropLbl";
            this.catalogIDPropLbl.Size = new System.Drawing.Size(86, 13);
            this.catalogIDPropLbl.TabIndex = 1;
            this.catalogIDPropLbl.Text = "Catalog Number:";
            this.catalogIDPropLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // revisionPropLbl
            // 
            this.revisionPropLbl.AutoSize = true;
            this.revisionPropLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.revisionPropLbl.Location = new System.Drawing.Point(4, 46);
            this.revisionPropLbl.Margin = new System.Windows.Forms.Padding(4);
            this.revisionPropLbl.Name = "revisionPropLbl";
            this.revisionPropLbl.Size = new System.Drawing.Size(86, 13);
            this.revisionPropLbl.TabIndex = 3;
            this.revisionPropLbl.Text = "Revision:";
            this.revisionPropLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vendorValueLbl
            // 
            this.vendorValueLbl.AutoSize = true;
            this.vendorValueLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vendorValueLbl.Location = new System.Drawing.Point(98, 4);
            this.vendorValueLbl.Margin = new System.Windows.Forms.Padding(4);
            this.vendorValueLbl.Name = "vendorValueLbl";
            this.vendorValueLbl.Size = new System.Drawing.Size(68, 13);
            this.vendorValueLbl.TabIndex = 4;
            this.vendorValueLbl.Text = "Sample Vendor";
            this.vendorValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // catalogIDValueLbl
            // 
            this.catalogIDValueLbl.AutoSize = true;
            this.catalogIDValueLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.catalogIDValueLbl.Location = new System.Drawing.Point(98, 25);
            this.catalogIDValueLbl.Margin = new System.Windows.Forms.Padding(4);
            this.catalogIDValueLbl.Name = "catalogIDValueLbl";
            this.catalogIDValueLbl.Size = new System.Drawing.Size(68, 13);
            this.catalogIDValueLbl.TabIndex = 5;
            this.catalogIDValueLbl.Text = "2080-XXX";
            this.catalogIDValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // revisionValueLbl
            // 
            this.revisionValueLbl.AutoSize = true;
            this.revisionValueLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.revisionValueLbl.Location = new System.Drawing.Point(98, 46);
            this.revisionValueLbl.Margin = new System.Windows.Forms.Padding(4);
            this.revisionValueLbl.Name = "revisionValueLbl";
            this.revisionValueLbl.Size = new System.Drawing.Size(68, 13);
            this.revisionValueLbl.TabIndex = 7;
            this.revisionValueLbl.Text = "0.7";
            this.revisionValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vendorMgr
            // 
            this.vendorMgr.Label = this.vendorPropLbl;
            this.vendorMgr.LabelTextFormat = "{0}:";
            this.vendorMgr.PropDesc = null;
            this.vendorMgr.ValueLabel = this.vendorValueLbl;
            // 
            // catalogIDMgr
            // 
            this.catalogIDMgr.Label = this.catalogIDPropLbl;
            this.catalogIDMgr.LabelTextFormat = "{0}:";
            this.catalogIDMgr.PropDesc = null;
            this.catalogIDMgr.ValueLabel = this.catalogIDValueLbl;
            // 
            // revisionMgr
            // 
            this.revisionMgr.Label = this.revisionPropLbl;
            this.revisionMgr.LabelTextFormat = "{0}:";
            this.revisionMgr.PropDesc = null;
            this.revisionMgr.ValueLabel = this.revisionValueLbl;
            // 
            // FeatureControlWithInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.commonPropsPnl);
            this.Name = "FeatureControlWithInfo";
            this.Size = new System.Drawing.Size(496, 273);
            this.commonPropsPnl.ResumeLayout(false);
            this.commonPropsPnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
