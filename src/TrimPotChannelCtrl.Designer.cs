namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages {
    partial class TrimPotChannelCtrl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.layoutPnl = new System.Windows.Forms.TableLayoutPanel();
            this.indexedItemTitleLbl = new System.Windows.Forms.Label();
            this.trimpotIdLbl = new System.Windows.Forms.Label();
            this.lowerLimitLbl = new System.Windows.Forms.Label();
            this.upperLimitLbl = new System.Windows.Forms.Label();
            this.trimpotValueLbl = new System.Windows.Forms.Label();
            this.trimpotIdValueLbl = new System.Windows.Forms.Label();
            this.lowerLimitITxt = new RA.CCW.UI.Framework.IntegerBox();
            this.upperLimitITxt = new RA.CCW.UI.Framework.IntegerBox();
            this.trimpotValueITxt = new RA.CCW.UI.Framework.IntegerBox();
            this.trimpotIdMgr = new RA.CCW.UI.Framework.LabeledLabelMgr(this.components);
            this.upperLimitMgr = new RA.CCW.UI.Framework.LabeledIntegerBoxMgr(this.components);
            this.lowerLimitMgr = new RA.CCW.UI.Framework.LabeledIntegerBoxMgr(this.components);
            this.trimpotValueMgr = new RA.CCW.UI.Framework.LabeledIntegerBoxMgr(this.components);
            this.lowerLimitTip = new System.Windows.Forms.ToolTip(this.components);
            this.trimpotValueTip = new System.Windows.Forms.ToolTip(this.components);
            this.upperLimitTip = new System.Windows.Forms.ToolTip(this.components);
            this.layoutPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPnl
            // 
            this.layoutPnl.AutoSize = true;
            this.layoutPnl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPnl.ColumnCount = 2;
            this.layoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPnl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPnl.Controls.Add(this.indexedItemTitleLbl, 0, 0);
            this.layoutPnl.Controls.Add(this.trimpotIdLbl, 0, 1);
            this.layoutPnl.Controls.Add(this.lowerLimitLbl, 0, 2);
            this.layoutPnl.Controls.Add(this.upperLimitLbl, 0, 3);
            this.layoutPnl.Controls.Add(this.trimpotValueLbl, 0, 4);
            this.layoutPnl.Controls.Add(this.trimpotIdValueLbl, 1, 1);
            this.layoutPnl.Controls.Add(this.lowerLimitITxt, 1, 2);
            this.layoutPnl.Controls.Add(this.upperLimitITxt, 1, 3);
            this.layoutPnl.Controls.Add(this.trimpotValueITxt, 1, 4);
            this.layoutPnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPnl.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.layoutPnl.Location = new System.Drawing.Point(0, 0);
            this.layoutPnl.Name = "layoutPnl";
            this.layoutPnl.RowCount = 5;
            this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPnl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPnl.Size = new System.Drawing.Size(173, 119);
            this.layoutPnl.TabIndex = 0;
            this.layoutPnl.MouseEnter += new System.EventHandler(this.layoutPnl_MouseEnter);
            // 
            // indexedItemTitleLbl
            // 
            this.indexedItemTitleLbl.AutoSize = true;
            this.layoutPnl.SetColumnSpan(this.indexedItemTitleLbl, 2);
            this.indexedItemTitleLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexedItemTitleLbl.Location = new System.Drawing.Point(6, 5);
            this.indexedItemTitleLbl.Margin = new System.Windows.Forms.Padding(6, 5, 3, 2);
            this.indexedItemTitleLbl.Name = "indexedItemTitleLbl";
            this.indexedItemTitleLbl.Size = new System.Drawing.Size(164, 13);
            this.indexedItemTitleLbl.TabIndex = 4;
            this.indexedItemTitleLbl.Text = "Channel X";
            // 
            // trimpotIdLbl
            // 
            this.trimpotIdLbl.AutoSize = true;
            this.trimpotIdLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trimpotIdLbl.Location = new System.Drawing.Point(6, 20);
            this.trimpotIdLbl.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.trimpotIdLbl.Name = "trimpotIdLbl";
            this.trimpotIdLbl.Size = new System.Drawing.Size(75, 15);
            this.trimpotIdLbl.TabIndex = 0;
            this.trimpotIdLbl.Text = "Trimpot ID:";
            this.trimpotIdLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lowerLimitLbl
            // 
            this.lowerLimitLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lowerLimitLbl.Location = new System.Drawing.Point(6, 35);
            this.lowerLimitLbl.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.lowerLimitLbl.Name = "lowerLimitLbl";
            this.lowerLimitLbl.Size = new System.Drawing.Size(75, 28);
            this.lowerLimitLbl.TabIndex = 0;
            this.lowerLimitLbl.Text = "Lower Limit:";
            this.lowerLimitLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // upperLimitLbl
            // 
            this.upperLimitLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upperLimitLbl.Location = new System.Drawing.Point(6, 63);
            this.upperLimitLbl.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.upperLimitLbl.Name = "upperLimitLbl";
            this.upperLimitLbl.Size = new System.Drawing.Size(75, 28);
            this.upperLimitLbl.TabIndex = 0;
            this.upperLimitLbl.Text = "Upper Limit:";
            this.upperLimitLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trimpotValueLbl
            // 
            this.trimpotValueLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trimpotValueLbl.Location = new System.Drawing.Point(6, 91);
            this.trimpotValueLbl.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.trimpotValueLbl.Name = "trimpotValueLbl";
            this.trimpotValueLbl.Size = new System.Drawing.Size(75, 28);
            this.trimpotValueLbl.TabIndex = 0;
            this.trimpotValueLbl.Text = "Trimpot Value:";
            this.trimpotValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // trimpotIdValueLbl
            // 
            this.trimpotIdValueLbl.AutoSize = true;
            this.trimpotIdValueLbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.trimpotIdValueLbl.Location = new System.Drawing.Point(90, 21);
            this.trimpotIdValueLbl.Margin = new System.Windows.Forms.Padding(6, 1, 3, 1);
            this.trimpotIdValueLbl.MinimumSize = new System.Drawing.Size(80, 0);
            this.trimpotIdValueLbl.Name = "trimpotIdValueLbl";
            this.trimpotIdValueLbl.Size = new System.Drawing.Size(80, 13);
            this.trimpotIdValueLbl.TabIndex = 0;
            this.trimpotIdValueLbl.Text = "123456";
            this.trimpotIdValueLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lowerLimitITxt
            // 
            this.lowerLimitITxt.AccessibleName = "Lower Limit";
            this.lowerLimitITxt.BackColor = System.Drawing.SystemColors.Window;
            this.lowerLimitITxt.ClipIfBoundsBecomeInvalid = false;
            this.lowerLimitITxt.Dock = System.Windows.Forms.DockStyle.Left;
            this.lowerLimitITxt.IncompleteColor = System.Drawing.Color.Empty;
            this.lowerLimitITxt.Location = new System.Drawing.Point(88, 39);
            this.lowerLimitITxt.Margin = new System.Windows.Forms.Padding(4);
            this.lowerLimitITxt.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.lowerLimitITxt.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.lowerLimitITxt.Name = "lowerLimitITxt";
            this.lowerLimitITxt.Size = new System.Drawing.Size(36, 20);
            this.lowerLimitITxt.TabIndex = 5;
            this.lowerLimitITxt.Text = "0";
            this.lowerLimitITxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lowerLimitITxt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lowerLimitITxt.ValueType = null;
            // 
            // upperLimitITxt
            // 
            this.upperLimitITxt.AccessibleName = "Upper Limit";
            this.upperLimitITxt.BackColor = System.Drawing.SystemColors.Window;
            this.upperLimitITxt.ClipIfBoundsBecomeInvalid = false;
            this.upperLimitITxt.IncompleteColor = System.Drawing.Color.Empty;
            this.upperLimitITxt.Location = new System.Drawing.Point(88, 67);
            this.upperLimitITxt.Margin = new System.Windows.Forms.Padding(4);
            this.upperLimitITxt.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.upperLimitITxt.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.upperLimitITxt.Name = "upperLimitITxt";
            this.upperLimitITxt.Size = new System.Drawing.Size(36, 20);
            this.upperLimitITxt.TabIndex = 6;
            this.upperLimitITxt.Text = "0";
            this.upperLimitITxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.upperLimitITxt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.upperLimitITxt.ValueType = null;
            // 
            // trimpotValueITxt
            // 
            this.trimpotValueITxt.AccessibleName = "TrimPot";
            this.trimpotValueITxt.BackColor = System.Drawing.SystemColors.Window;
            this.trimpotValueITxt.ClipIfBoundsBecomeInvalid = false;
            this.trimpotValueITxt.IncompleteColor = System.Drawing.Color.Empty;
            this.trimpotValueITxt.Location = new System.Drawing.Point(88, 95);
            this.trimpotValueITxt.Margin = new System.Windows.Forms.Padding(4);
            this.trimpotValueITxt.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.trimpotValueITxt.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.trimpotValueITxt.Name = "trimpotValueITxt";
            this.trimpotValueITxt.Size = new System.Drawing.Size(36, 20);
            this.trimpotValueITxt.TabIndex = 3;
            this.trimpotValueITxt.Text = "0";
            this.trimpotValueITxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.trimpotValueITxt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.trimpotValueITxt.ValueType = null;
            // 
            // trimpotIdMgr
            // 
            this.trimpotIdMgr.Label = this.trimpotIdLbl;
            this.trimpotIdMgr.PostProcessDisplay = null;
            this.trimpotIdMgr.PropDesc = null;
            this.trimpotIdMgr.ValueLabel = this.trimpotIdValueLbl;
            // 
            // upperLimitMgr
            // 
            this.upperLimitMgr.ErrorMessageToolTip = this.upperLimitTip;
            this.upperLimitMgr.IntegerBox = this.upperLimitITxt;
            this.upperLimitMgr.InvalidBackColor = System.Drawing.Color.Red;
            this.upperLimitMgr.IsVerifyValue = true;
            this.upperLimitMgr.Label = this.upperLimitLbl;
            this.upperLimitMgr.PostProcessDisplay = null;
            this.upperLimitMgr.PropDesc = null;
            this.upperLimitMgr.ToolTipLocation = new System.Drawing.Point(0, 0);
            // 
            // lowerLimitMgr
            // 
            this.lowerLimitMgr.ErrorMessageToolTip = this.lowerLimitTip;
            this.lowerLimitMgr.IntegerBox = this.lowerLimitITxt;
            this.lowerLimitMgr.InvalidBackColor = System.Drawing.Color.Red;
            this.lowerLimitMgr.IsVerifyValue = true;
            this.lowerLimitMgr.Label = this.lowerLimitLbl;
            this.lowerLimitMgr.PostProcessDisplay = null;
            this.lowerLimitMgr.PropDesc = null;
            this.lowerLimitMgr.ToolTipLocation = new System.Drawing.Point(0, 0);
            // 
            // trimpotValueMgr
            // 
            this.trimpotValueMgr.ErrorMessageToolTip = this.trimpotValueTip;
            this.trimpotValueMgr.IntegerBox = this.trimpotValueITxt;
            this.trimpotValueMgr.InvalidBackColor = System.Drawing.Color.Red;
            this.trimpotValueMgr.IsVerifyValue = true;
            this.trimpotValueMgr.Label = this.trimpotValueLbl;
            this.trimpotValueMgr.PostProcessDisplay = null;
            this.trimpotValueMgr.PropDesc = null;
            this.trimpotValueMgr.ToolTipLocation = new System.Drawing.Point(0, 0);
            // 
            // TrimPotChannelCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.layoutPnl);
            this.Name = "TrimPotChannelCtrl";
            this.Size = new System.Drawing.Size(173, 119);
            this.layoutPnl.ResumeLayout(false);
            this.layoutPnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel layoutPnl;
        private System.Windows.Forms.Label trimpotIdLbl;
        private System.Windows.Forms.Label upperLimitLbl;
        private System.Windows.Forms.Label lowerLimitLbl;
        private System.Windows.Forms.Label trimpotValueLbl;
        private System.Windows.Forms.Label trimpotIdValueLbl;
        private RA.CCW.UI.Framework.IntegerBox upperLimitITxt;
        private RA.CCW.UI.Framework.IntegerBox lowerLimitITxt;
        private RA.CCW.UI.Framework.IntegerBox trimpotValueITxt;
        private RA.CCW.UI.Framework.LabeledLabelMgr trimpotIdMgr;
        private RA.CCW.UI.Framework.LabeledIntegerBoxMgr upperLimitMgr;
        private RA.CCW.UI.Framework.LabeledIntegerBoxMgr lowerLimitMgr;
        private RA.CCW.UI.Framework.LabeledIntegerBoxMgr trimpotValueMgr;
        private System.Windows.Forms.Label indexedItemTitleLbl;
        private System.Windows.Forms.ToolTip lowerLimitTip;
        private System.Windows.Forms.ToolTip trimpotValueTip;
        private System.Windows.Forms.ToolTip upperLimitTip;
    }
}
