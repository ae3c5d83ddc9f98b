using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RA.CCW.UI.Framework;
using RA.CCW.Micro800.Globalization;
using RA.CCW.UI.Framework.Components;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Represents TrimPot plugin control layout and contains TrimPot
    /// channels.
    /// </summary>
    public class TrimPotPluginCtrl : UPModuleCommon
    {
        #region FIELD DECLARATIONS
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox channelGpBx;

        private RA.CCW.UI.Framework.Components.SelectableFlowLayoutPanel channelPnl;

        private Dictionary<int, TrimPotChannelCtrl> channelDict;

        private int valueControlWidth = 40;

        private static readonly System.Drawing.Color AlternateColor1 = System.Drawing.Color.FromArgb(192, 214, 233);
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="TrimPotPluginCtrl"/> class.
        /// </summary>
        /// <param name="slot">Slot value.</param>
        public TrimPotPluginCtrl(int slot) : base(slot)
        {
            this.InitializeComponent();
            // Must stay above zero: UpdateChannels divides channel indexes by this value to split
            // them into rows.
            this.ChannelsPerRow = 3;
            this.channelDict = new Dictionary<int, TrimPotChannelCtrl>();
        }

        #endregion


        #region PROPERTIES

        /// <summary>
        /// Gets the property descriptors collection.
        /// </summary>
        /// <value>The properties.</value>
        public IList<IndexedPropDescriptor> Properties
        {
            get
            {
                IList<IndexedPropDescriptor> properties = null;
                if (this.UPMPresenter != null)
                {
                    // Returns null while there is no presenter. A presenter of any other type
                    // makes this cast throw.
                    properties = ((TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.TrimPotsChannelsPresenter)this.UPMPresenter).ChannelProperties;
                }
                return properties;
            }
        }

        /// <summary>
        /// Gets or sets the Width of the value control in the channel grid.
        /// </summary>
        /// <value>The width of the value control in the channel grid.</value>
        [System.ComponentModel.Category("Layout")]
        [Description("Gets or sets the size of the value controls in the layout.")]
        public int ValueControlWidth
        {
            get { return this.valueControlWidth; }
            set { this.valueControlWidth = value; }
        }

        /// <summary>
        /// Gets or sets the number of Channels that should appear per table row.
        /// </summary>
        /// <value>The Channels per row.</value>
        private int ChannelsPerRow { get; set; }

        /// <summary>
        /// Gets or sets the even row bg color.
        /// </summary>
        /// <value>The even row color.</value>
        private System.Drawing.Color EvenRowBgColor { get; set; }

        /// <summary>
        /// Gets or sets the odd row bg color.
        /// </summary>
        /// <value>The odd row color.</value>
        private System.Drawing.Color OddRowBgColor { get; set; }

        #endregion

        #region METHODS
        /// <summary>
        /// Gets the presenters.
        /// </summary>
        /// <returns>Enumerableof presenter base.</returns>
        protected override IEnumerable<PresenterBase> GetPresenters()
        {
            // SettingsPresenter is added because UpdatePresenterInfo reads the row colours from
            // it.
            IList<PresenterBase> presenters = base.GetPresenters().ToList();

            presenters.Add(TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SettingsPresenter.Instance);

            return presenters;
        }

        /// <summary>
        /// Initializes this instance and activates the presenter behaviors.
        /// </summary>
        protected override void UpdatePresenterInfo()
        {
            base.UpdatePresenterInfo();

            //Update the row background color
            this.EvenRowBgColor = TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SettingsPresenter.Instance.DefCellBgColorProp.GetCurrValue();
            // Both colours must be set before UpdateChannels, since every channel control receives
            // them when it is created.
            this.OddRowBgColor = TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SettingsPresenter.Instance.AltRowColor1Prop.GetCurrValue();

            //Update the channels
            this.UpdateChannels();

            this.UpdateItemTitle();

            // This subscription is removed again in OnHandleDestroyed.
            this.UPMPresenter.ValueChanged += this.DataChanged;
        }

        /// <summary>
        /// Handles the existing properties changed event on any presenter.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        /// <param name="e">The ValueChangedEventArgs.</param>
        protected override void HandleValueChanged(PresenterBase presenter, ValueChangedEventArgs  e)
        {
            base.HandleValueChanged(presenter, e);
            return;
        }

        /// <summary>
        /// Update the Channels (Add or remove dynamically)
        /// </summary>
        private void UpdateChannels()
        {
            // AddChannelCtrl uses Dictionary.Add, which throws on a repeated channel index, so the
            // map is emptied before the rebuild.
            this.channelDict.Clear();

            // Avoid flickering while clearing and Suspend the Layout
            this.channelPnl.Visible = false;
            this.channelPnl.SuspendLayout();

            // Remove the controls
            foreach (Control item in this.channelPnl.Controls.Cast<Control>().ToList())
            {
                // The control list is copied before the loop, because disposing a control removes
                // it from channelPnl.Controls while it is being enumerated.
                item.Dispose();
            }
            
            this.channelPnl.Controls.Clear();

			TrimPotsChannelsPresenter trimPotsChannelsPresenter = this.UPMPresenter as TrimPotsChannelsPresenter;
			if (trimPotsChannelsPresenter != null)
			{
				// Create the controls
				FlowLayoutPanel rowLayout = null;
				int rowIndex = -1;
				// Channels are grouped into rows of ChannelsPerRow. For example, with 3 per row, 7
				// channels give rows 0 (channels 0-2), 1 (3-5) and 2 (6). With no channels, only
				// the spacer label is added.
				for (int c = 0; c < trimPotsChannelsPresenter.NoOfTrimPotInCurrentSlot; c++)
				{
					// Create the row layout when required
					if ((c % this.ChannelsPerRow) == 0)
					{
						// Create the row order layout control
						rowIndex++;
						rowLayout = this.CreateRowLayout("rowLayout" + rowIndex);
						rowLayout.SuspendLayout();
					}

					this.AddChannelCtrl(c, rowIndex, rowLayout);

					// Add the row to the layout
					if ((c % this.ChannelsPerRow == this.ChannelsPerRow - 1) || (c == (trimPotsChannelsPresenter.NoOfTrimPotInCurrentSlot - 1)))
					{
						this.channelPnl.Controls.Add(rowLayout);
						rowLayout.ResumeLayout(true);
					}
				}

				// Add Scroll bar width as a label.
				this.channelPnl.Controls.Add(new Label() { Size = new Size(50, 5) });
			}
			// The panel is shown again even when the presenter is not a TrimPotsChannelsPresenter
			// and no rows were built.
			this.channelPnl.ResumeLayout(true);
			this.channelPnl.Visible = true;

          }

        /// <summary>
        /// Updates the item title.
        /// </summary>
        private void UpdateItemTitle()
        {
            this.channelGpBx.Text = PresentationAndUIRes.UPModuleWithChannelsGroupCaption;
        }
        
        /// <summary>
        /// Add a channel ctrl.
        /// </summary>
        /// <param name="channelIndex">the channel index.</param>
        /// <param name="rowIndex">the row index.</param>
        /// <param name="rowLayout">the row layout.</param>
        private void AddChannelCtrl(int channelIndex, int rowIndex, System.Windows.Forms.FlowLayoutPanel rowLayout)
        {
            // The row index is passed along with both colours so the channel control can pick its
            // row background.
            TrimPotChannelCtrl channelCtrl = new TrimPotChannelCtrl(this, channelIndex, rowIndex, this.EvenRowBgColor, this.OddRowBgColor);
            rowLayout.Controls.Add(channelCtrl);
            this.channelDict.Add(channelIndex, channelCtrl);
        }
       	
		private FlowLayoutPanel CreateRowLayout(string name)
		{
			// WrapContents is false so each row's channels stay on one line. AutoSize with
			// GrowAndShrink lets the row fit the channels it holds.
			return new FlowLayoutPanel()
			{
				Name = name,
				AutoScroll = true,
				AutoSize = true,
				AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink,
				Dock = System.Windows.Forms.DockStyle.Fill,
				Location = new System.Drawing.Point(3, 16),
				Size = new System.Drawing.Size(200, 213),
				MinimumSize = new System.Drawing.Size(200, 0),
				TabIndex = 0,
				WrapContents = false
			};
		}

        /// <summary>
        /// Handles the MouseEnter event of the channelPnl control.
        /// </summary>
        /// <param name="sender">Sender control object.</param>
        /// <param name="e">Event arguments.</param>
        private void channelPnl_MouseEnter(object sender, EventArgs e)
        {
            // Focusing the panel lets mouse-wheel input reach it so it can scroll.
            this.channelPnl.Focus();
        }

        /// <summary>
        /// Handles the data changed event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ValueChangedEventArgs"/> instance containing the event data.</param>
        private void DataChanged(object sender, ValueChangedEventArgs e)
        {
        }
		
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.HandleDestroyed"></see> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // This removes the handler that UpdatePresenterInfo attached.
            this.UPMPresenter.ValueChanged -= this.DataChanged;

            base.OnHandleDestroyed(e);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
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
            this.channelPnl.AutoScrollMinSize = new System.Drawing.Size(100, 0);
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
            // TrimPotPluginCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.channelGpBx);
            this.Name = "TrimPotWithChancels";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 0, 6);
            this.Controls.SetChildIndex(this.channelGpBx, 0);
            this.channelGpBx.ResumeLayout(false);
            this.channelGpBx.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Disposal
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

        #endregion
    }
}
