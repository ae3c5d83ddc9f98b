/*
 * Adds a Channels group box beside the inherited info rows and fills it with one ChannelCtrl per
 * channel index. UpdatePresenterInfo first lets the base classes bind their rows, then rebuilds
 * the channels from the first IndexedPropDescriptor in the module presenter's SupportedProperties,
 * then sets the localized caption. Hovering the control or its channel panel sets the help keyword
 * from the displayed catalog number.
 */
using RA.CCW.Micro800.Globalization;
using RA.CCW.UI.Framework;
using RA.CCW.UI.Framework.Components;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
	public class UPModuleWithChannels : UPModuleCommon
	{
		private static readonly Color AlternateColor1 = Color.FromArgb(192, 214, 233);

		private IContainer components;

		private GroupBox channelGpBx;

		private RA.CCW.UI.Framework.Components.SelectableFlowLayoutPanel channelPnl;

		private int valueControlWidth = 140;

		public IList<IndexedPropDescriptor> IndexedProperties
		{
			get
			{
				// Stays null without a module presenter, so callers check UPMPresenter first, as
				// UpdateChannels does.
				List<IndexedPropDescriptor> result = null;
				if (base.UPMPresenter != null)
				{
					result = base.UPMPresenter.SupportedProperties.OfType<IndexedPropDescriptor>().ToList();
				}
				return result;
			}
		}

		[Description("Gets or sets the size of the value controls in the layout.")]
		[Category("Layout")]
		public int ValueControlWidth
		{
			get
			{
				return valueControlWidth;
			}
			set
			{
				valueControlWidth = value;
			}
		}

		public UPModuleWithChannels(int slot)
			: base(slot)
		{
			InitializeComponent();
		}

		protected override void UpdatePresenterInfo()
		{
			base.UpdatePresenterInfo();
			UpdateChannels();
			UpdateItemTitle();
		}

		private void UpdateChannels()
		{
			// Hiding and suspending layout during the rebuild keeps the panel from laying out
			// after each added control.
			channelPnl.Visible = false;
			channelPnl.SuspendLayout();
			// Iterates a copy so disposing children does not change the collection being
			// enumerated; Clear then removes any that remain.
			foreach (Control item in channelPnl.Controls.Cast<Control>().ToList())
			{
				item.Dispose();
			}
			channelPnl.Controls.Clear();
			if (base.UPMPresenter != null)
			{
				IndexedPropDescriptor indexedPropDescriptor = IndexedProperties.FirstOrDefault();
				if (indexedPropDescriptor != null)
				{
					// MaxIndex is inclusive: a MaxIndex of 3 yields channels 0 through 3, four
					// controls.
					for (int i = 0; i <= indexedPropDescriptor.MaxIndex; i++)
					{
						AddChannelCtrl(i);
					}
					// A 50x5 label after the last channel adds space at the bottom of the top-down
					// list.
					channelPnl.Controls.Add(new Label
					{
						Size = new Size(50, 5)
					});
				}
			}
			channelPnl.ResumeLayout(true);
			channelPnl.Visible = true;
		}

		private void AddChannelCtrl(int channelIndex)
		{
			Color defCellBgColor = SettingsPresenter.Instance.DefCellBgColorProp.GetCurrValue();
			Color altRowColor = SettingsPresenter.Instance.AltRowColor1Prop.GetCurrValue();
			ChannelCtrl channelCtrl = new ChannelCtrl
			{
				Index = channelIndex,
				BackColor = defCellBgColor,
				OddIndexBgColor = altRowColor
			};
			channelPnl.Controls.Add(channelCtrl);
		}

		private void UpdateItemTitle()
		{
			channelGpBx.Text = PresentationAndUIRes.UPModuleWithChannelsGroupCaption;
		}

		private void channelPnl_MouseEnter(object sender, EventArgs e)
		{
			UPModuleWithChannels_MouseEnter(sender, e);
		}

		private void UPModuleWithChannels_MouseEnter(object sender, EventArgs e)
		{
			string topic = HelpTopicProvider.Instance.GetTopic(base.catalogIDMgr.ValueLabel.Text);
			CCWHelpContextProvider.Instance.SetKeyword(topic);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs after the base constructors have built the info rows. Moving the group box to child
		/// index 0 makes it dock last, so it takes the left side below the top-docked info panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.channelGpBx = new System.Windows.Forms.GroupBox();
			this.channelPnl = new RA.CCW.UI.Framework.Components.SelectableFlowLayoutPanel();
			this.channelGpBx.SuspendLayout();
			this.SuspendLayout();
			// 
			// channelGpBx
			// 
			this.channelGpBx.AutoSize = true;
			this.channelGpBx.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.channelGpBx.BackColor = System.Drawing.Color.Transparent;
			this.channelGpBx.Controls.Add(this.channelPnl);
			this.channelGpBx.Dock = System.Windows.Forms.DockStyle.Left;
			this.channelGpBx.Location = new System.Drawing.Point(10, 0);
			this.channelGpBx.Margin = new System.Windows.Forms.Padding(6);
			this.channelGpBx.Name = "channelGpBx";
			this.channelGpBx.Size = new System.Drawing.Size(206, 232);
			this.channelGpBx.TabIndex = 0;
			this.channelGpBx.TabStop = false;
			this.channelGpBx.Text = "Channels";
			// 
			// channelPnl
			// 
			this.channelPnl.AutoScroll = true;
			this.channelPnl.AutoSize = true;
			this.channelPnl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.channelPnl.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.channelPnl.Location = new System.Drawing.Point(3, 16);
			this.channelPnl.MinimumSize = new System.Drawing.Size(200, 0);
			this.channelPnl.Name = "channelPnl";
			this.channelPnl.Padding = new System.Windows.Forms.Padding(6, 3, 20, 6);
			this.channelPnl.Size = new System.Drawing.Size(200, 213);
			this.channelPnl.TabIndex = 0;
			this.channelPnl.WrapContents = false;
			this.channelPnl.MouseEnter += new System.EventHandler(this.channelPnl_MouseEnter);
			// 
			// UPModuleWithChannels
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.channelGpBx);
			this.Name = "UPModuleWithChannels";
			this.Padding = new System.Windows.Forms.Padding(10, 0, 0, 6);
			this.Size = new System.Drawing.Size(480, 238);
			this.MouseEnter += new System.EventHandler(this.UPModuleWithChannels_MouseEnter);
			this.Controls.SetChildIndex(this.channelGpBx, 0);
			this.channelGpBx.ResumeLayout(false);
			this.channelGpBx.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
