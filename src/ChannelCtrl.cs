using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using TorvaZa.GarriTia.Utilities;
using TorvaZa.GarriTia.Utilities.WinForms;

using RA.CCW.UI.Framework;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Represents a control that manages grid of rectangular regions i.e. cells. The cells may
    /// contain other controls such as labels, text boxes etc.
    /// </summary>
    public class ChannelCtrl : UserControl
    {
        /// <summary>
        /// First tab index for value controls. Each channel takes a block of MaxIndex + 1 indices,
        /// so tab order runs channel by channel.
        /// </summary>
        private const int TabIndexBase = 3100;
        #region Fields

        /// <summary>
        /// Holds reference to the list of indexed properties.
        /// </summary>
        private IList<IndexedPropDescriptor> indexedProperties;

        /// <summary>
        /// Holds value of the <see cref="Index"/> property.
        /// </summary>
        private int index;

        /// <summary>
        /// Holds reference to the event handlers registered with <see cref="PropertyValueChanged"/>
        /// event.
        /// </summary>
        private EventHandler<ValueChangedEventArgs> propertyValueChanged;

        /// <summary>
        /// Holds container for child components if any.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the contained table layout.
        /// </summary>
        private TableLayoutPanel layoutPnl;

        /// <summary>
        /// Designer sample rows. UpdateProperties disposes these controls when it rebuilds the
        /// layout from the descriptors.
        /// </summary>
        private Label property1Lbl;
        private Label property2Lbl;
        private ComboBox property1Cbx;
        private ComboBox property2Cbx;

        private LabeledComboBoxMgr property1Mgr;
        private LabeledComboBoxMgr property2Mgr;

        /// <summary>
        /// Holds reference to the title label of the channel.
        /// </summary>
        private Label indexedItemTitleLbl;

        /// <summary>
        /// Holds value of the <see cref="ItemTitle"/> property.
        /// </summary>
        private string itemTitle = PresentationAndUIRes.ChannelCtrlGroupCaption;

        /// <summary>
        /// Holds value of the <see cref="BackColor"/> property.
        /// </summary>
        private Color origBackColor = Color.Transparent;

        /// <summary>
        /// Holds value of the <see cref="OddIndexBgColor"/> property.
        /// </summary>
        private Color oddIndexBgColor = Color.Empty;
        #endregion

        #region Helper fields

        /// <summary>
        /// Hold an internal object that sync instance access.
        /// </summary>
        private object internalSyncRoot = new object();
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelCtrl"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ChannelCtrl() {
            InitializeComponent();

            // UpdateProperties registers the new managers in this container, so it must exist
            // before the calls below.
            if( this.components == null ) {
                this.components = new System.ComponentModel.Container();
            }

            if( !this.DesignMode ) {
                UpdateProperties();
                UpdateItemTitle();
                UpdateBackColor();
            }
        }
        #endregion


        #region Properties
        /// <summary>
        /// Nearest UPModuleWithChannels ancestor, found in OnParentChanged. It stays null until the
        /// control is parented.
        /// </summary>
        private UPModuleWithChannels UPModuleUI {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets reference to the list of indexed properties.
        /// </summary>
        public IList<IndexedPropDescriptor> IndexedProperties {
            [DebuggerStepThrough]
            get {
                // A list set on this control wins. Otherwise the ancestor module's list is used,
                // and the result is null when neither exists.
                IList<IndexedPropDescriptor> indexedProps = this.indexedProperties;

                if( indexedProps == null ) {
                    if( UPModuleUI == null ) {
                        return this.indexedProperties;
                    }
                    indexedProps = this.UPModuleUI.IndexedProperties;
                }

                return indexedProps;
            }
            set {
                // The comparison is against the effective list, so assigning the list already in
                // use does not rebuild the rows.
                if( value != this.IndexedProperties ) {
                    this.indexedProperties = value;
                    UpdateProperties();
                }
            }
        }

        /// <summary>
        /// Gets or sets the title of the item.
        /// </summary>
        public string ItemTitle {
            [DebuggerStepThrough]
            get {
                return this.itemTitle;
            }
            set {
                this.itemTitle = value;
                UpdateItemTitle();
            }
        }

        /// <summary>
        /// Gets or sets the running index associated with the control.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public int Index {
            [DebuggerStepThrough]
            get {
                return this.index;
            }
            set {
                this.index = value;
                UpdateProperties();
                UpdateItemTitle();
                UpdateBackColor();
            }
        }

        /// <summary>
        /// Gets or sets the background color of this control. By default <see cref="Color.Transparent"/> is set.
        /// </summary>
        public new Color BackColor {
            [DebuggerStepThrough]
            get {
                return this.origBackColor;
            }
            set {
                this.origBackColor = value;
                UpdateBackColor();
            }
        }

        /// <summary>
        /// Gets or sets the background color used when the running index is odd.
        /// By default <see cref="Color.Empty"/> is set.
        /// </summary>
        public Color OddIndexBgColor {
            [DebuggerStepThrough]
            get {
                return this.oddIndexBgColor;
            }
            set {
                this.oddIndexBgColor = value;
                UpdateBackColor();
            }
        }
        #endregion


        #region Events
        /// <summary>
        /// Event occurs when any of the values associated with the set of <see cref="IndexedProperties"/>
        /// changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> PropertyValueChanged {
            add {
                EventHandler<ValueChangedEventArgs> prev;
                EventHandler<ValueChangedEventArgs> curr = this.propertyValueChanged;

                // Lock-free subscribe: delegates are immutable, so build the combined one and
                // retry until CompareExchange sees no concurrent change.
                do {
                    prev = curr;
                    EventHandler<ValueChangedEventArgs> next = (EventHandler<ValueChangedEventArgs>)Delegate.Combine(prev, value);
                    curr = Interlocked.CompareExchange<EventHandler<ValueChangedEventArgs>>(
                                ref this.propertyValueChanged, next, prev);
                } while( curr != prev );
            }
            remove {
                EventHandler<ValueChangedEventArgs> prev;
                EventHandler<ValueChangedEventArgs> curr = this.propertyValueChanged;

                // Same retry loop as add, removing the handler.
                do {
                    prev = curr;
                    EventHandler<ValueChangedEventArgs> next = (EventHandler<ValueChangedEventArgs>)Delegate.Remove(prev, value);
                    curr = Interlocked.CompareExchange<EventHandler<ValueChangedEventArgs>>(
                                ref this.propertyValueChanged, next, prev);
                } while( curr != prev );
            }
        }

        /// <summary>
        /// Raises <see cref="PropertyValueChanged" />. Subclasses that need to be notified of this
        /// event without attaching an event handler, can override this method.
        /// </summary>
        /// <param name="e">
        ///   A <see cref="ValueChangedEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnPropertyValueChanged(ValueChangedEventArgs e) {
            if( this.propertyValueChanged != null ) {
                this.propertyValueChanged(this, e);
            }
        }
        #endregion


        #region Base class overrides
        /// <summary>
        /// Occurs when the <see cref="P:System.Windows.Forms.Control.Parent"/> property value
        /// changes.
        /// </summary>
        /// <param name="e">
        ///   An <see cref="T:System.EventArgs"/> that contains the event data.
        /// </param>
        protected override void OnParentChanged(EventArgs e) {
            base.OnParentChanged(e);
            // The fallback property list and ValueControlWidth come from the ancestor, so rebuild
            // whenever the parent changes.
            this.UPModuleUI = this.GetAncestor<UPModuleWithChannels>();
            UpdateProperties();
            UpdateItemTitle();
        }
        #endregion

        #region Supporting methods and event handlers

        /// <summary>
        /// Updates the title of the item with the running index.
        /// </summary>
        private void UpdateItemTitle() {
            this.indexedItemTitleLbl.Text = string.Format("{0} {1}", this.itemTitle, index);
        }

        /// <summary>
        /// Updates back color of the control based on whether the
        /// index associated with the control is odd or even respectively.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void UpdateBackColor() {
            // Only a positive odd index is tinted, and only when OddIndexBgColor is set. Index 3
            // gives 3 % 2 == 1 and is tinted. Index -3 gives -1 and keeps the base color.
            base.BackColor = ((this.Index % 2) == 1) && (this.oddIndexBgColor != Color.Empty) ?
                                this.oddIndexBgColor : this.origBackColor;
        }

        private void UpdateProperties() {
            // Suspended while rows are rebuilt; ResumeLayout at the end performs a single layout.
            this.SuspendLayout();

            #region Remove old and dispose controls

            // Managers bound to the old controls are disposed first. The title label is taken out
            // so the dispose loop below keeps it.
            this.components.RemoveAndDisposeAll<LabeledControlMgr>();
            this.layoutPnl.Controls.Remove(this.indexedItemTitleLbl);

            // dispose old layout controls
            foreach( Control prevCtrl in this.layoutPnl.Controls.Cast<Control>().ToArray() ) {
                prevCtrl.Dispose();
            }

            this.layoutPnl.Controls.Clear();

            #endregion

            this.layoutPnl.RowStyles.Clear();

            // Row 0 holds the title, spanning both columns. Each descriptor then appends one row:
            // label in column 0, editor in column 1.
            this.layoutPnl.RowCount = 1; //1 for titleRow
            this.layoutPnl.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            this.layoutPnl.Controls.Add(this.indexedItemTitleLbl, 0, 0);
            this.layoutPnl.SetColumnSpan(this.indexedItemTitleLbl, 2);

            Label propertyLabel;
            Control valueCtrl;
            LabeledControlMgr propertyMgr;

            if( this.IndexedProperties != null && this.IndexedProperties.Count > 0) {
                // Example: MaxIndex 3 and Index 2 give 3100 + 4 * 2 = 3108, so this channel's
                // editors get 3108, 3109, and so on.
                int tabIndex = ChannelCtrl.TabIndexBase + (this.IndexedProperties[0].MaxIndex + 1) * this.Index;
                // Starts at -1 so the first descriptor gets row name suffix 0 and offset 0.
                int actualIndex = -1;
                foreach( IndexedPropDescriptor indexedProp in this.IndexedProperties) {
                    // Held while the descriptor's state is read and bound to the new editor.
                    lock( indexedProp.SyncRoot ) {

                        actualIndex++;

                        this.layoutPnl.RowCount += 1;
                        this.layoutPnl.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                        propertyLabel = new Label() {
                            Name = string.Format("property{0}Lbl", actualIndex),
                            Text = indexedProp.Text,
                            TextAlign = ContentAlignment.MiddleLeft,
                            AutoSize = true,
                            Dock = DockStyle.Fill,
                            Margin = new Padding(6, 0, 3, 0)
                        };
                        // RowCount - 1 is the row appended just above.
                        this.layoutPnl.Controls.Add(propertyLabel, 0, this.layoutPnl.RowCount - 1);

                        // Create control and associated control manager.
                        valueCtrl = null;
                        propertyMgr = null;
                        // Read-only wins over range type. Enums get a combo box and continuous
                        // integers an integer box. Any other combination throws
                        // NotSupportedException.
                        if( indexedProp.IsReadOnly ) {
                            //Override value ctrl/mgr in the case of read-only
                            Label valueLabel = new Label {
                                TextAlign = ContentAlignment.MiddleLeft
                            };
                            valueCtrl = valueLabel;
                            propertyMgr = new LabeledLabelMgr(this.components) {
                                ValueLabel = valueLabel
                            };
                        }
                        else if( indexedProp.ValueRangeType == RangeType.Enum ) {
                            ComboBox comboBox = new ComboBox();
                            valueCtrl = comboBox;
                            propertyMgr = new LabeledComboBoxMgr(this.components) {
                                ComboBox = comboBox
                            };
                        }
                        else if( indexedProp.ValueRangeType == RangeType.Continuous &&
                            Types.IsInteger(indexedProp.RawValueType) ) {
                            IntegerBox integerBox = new IntegerBox();
                            valueCtrl = integerBox;
                            propertyMgr = new LabeledIntegerBoxMgr(this.components) {
                                IntegerBox = integerBox
                            };
                        }
                        else {
                            throw new NotSupportedException(
                                    String.Format("Unsupported range type ({0}) and/or raw value type ({1}).",
                                        indexedProp.ValueRangeType.ToString(), indexedProp.RawValueType.Name));
                        }

                        // Initialize control and add it to the layout
                        valueCtrl.Name = string.Format("property{0}Ctrl", actualIndex);
                        valueCtrl.Dock = DockStyle.Left;
                        if( this.UPModuleUI != null ) {
                            valueCtrl.Width = this.UPModuleUI.ValueControlWidth;
                        }
                        valueCtrl.Margin = new Padding(6, 4, 6, 4);
                        valueCtrl.TabIndex = tabIndex + actualIndex;

                        this.layoutPnl.Controls.Add(valueCtrl, 1, this.layoutPnl.RowCount - 1);

                        // Initialize control manager and bind to property
                        propertyMgr.Label = propertyLabel;
                        propertyMgr.LabelTextFormat = "{0}:";
                        // Index and Label are set before PropDesc, so binding the descriptor is
                        // the last step.
                        propertyMgr.Index = this.Index;
                        propertyMgr.PropDesc = indexedProp;
                    }
                }
            }

            // true forces the pending layout now that the rows have changed.
            this.ResumeLayout(true);
        }

        #endregion


        #region Auto-Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///   <see langword="true" /> if managed resources should be disposed; otherwise,
        ///   <see langword="false" />.
        /// </param>
        protected override void Dispose(bool disposing) {
            // The container owns the managers created in UpdateProperties, so disposing it
            // releases them too.
            if( disposing && (this.components != null) ) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();

            this.layoutPnl = new TableLayoutPanel();
            this.indexedItemTitleLbl = new System.Windows.Forms.Label();
            this.property1Cbx = new System.Windows.Forms.ComboBox();
            this.property2Cbx = new System.Windows.Forms.ComboBox();
            this.property1Lbl = new System.Windows.Forms.Label();
            this.property2Lbl = new System.Windows.Forms.Label();
            this.property1Mgr = new RA.CCW.UI.Framework.LabeledComboBoxMgr(this.components);
            this.property2Mgr = new RA.CCW.UI.Framework.LabeledComboBoxMgr(this.components);

            this.layoutPnl.SuspendLayout();

            this.SuspendLayout();
            // 
            // layoutPnl
            // 
            this.layoutPnl.AutoSize = true;

            this.layoutPnl.ColumnCount = 2;

            this.layoutPnl.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPnl.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            this.layoutPnl.Controls.Add(this.indexedItemTitleLbl, 0, 0);
            this.layoutPnl.Controls.Add(this.property1Cbx, 1, 1);
            this.layoutPnl.Controls.Add(this.property2Cbx, 1, 2);
            this.layoutPnl.Controls.Add(this.property1Lbl, 0, 1);
            this.layoutPnl.Controls.Add(this.property2Lbl, 0, 2);

            this.layoutPnl.Dock = DockStyle.Fill;
            this.layoutPnl.Location = new System.Drawing.Point(0, 0);
            this.layoutPnl.Name = "layoutPnl";
            this.layoutPnl.RowCount = 3;
            this.layoutPnl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layoutPnl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layoutPnl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.layoutPnl.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.layoutPnl.Size = new System.Drawing.Size(260, 80);
            this.layoutPnl.TabIndex = 0;
            // 
            // indexedItemTitleLbl
            // 
            this.indexedItemTitleLbl.AutoSize = true;
            this.layoutPnl.SetColumnSpan(this.indexedItemTitleLbl, 2);
            this.indexedItemTitleLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexedItemTitleLbl.Location = new System.Drawing.Point(6, 5);
            this.indexedItemTitleLbl.Margin = new System.Windows.Forms.Padding(6, 5, 3, 0);
            this.indexedItemTitleLbl.Name = "indexedItemTitleLbl";
            this.indexedItemTitleLbl.Size = new System.Drawing.Size(251, 13);
            this.indexedItemTitleLbl.TabIndex = 4;
            this.indexedItemTitleLbl.Text = "Channel X";
            // 
            // property1Cbx
            // 
            this.property1Cbx.Dock = DockStyle.Left;
            this.property1Cbx.FormattingEnabled = true;
            this.property1Cbx.Location = new System.Drawing.Point(73, 23);
            this.property1Cbx.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.property1Cbx.Name = "property1Cbx";
            this.property1Cbx.Size = new System.Drawing.Size(181, 21);
            this.property1Cbx.TabIndex = 2;
            // 
            // property2Cbx
            // 
            this.property2Cbx.Dock = DockStyle.Left;
            this.property2Cbx.FormattingEnabled = true;
            this.property2Cbx.Location = new System.Drawing.Point(73, 54);
            this.property2Cbx.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.property2Cbx.Name = "property2Cbx";
            this.property2Cbx.Size = new System.Drawing.Size(181, 21);
            this.property2Cbx.TabIndex = 3;
            // 
            // property1Lbl
            // 
            this.property1Lbl.AutoSize = true;
            this.property1Lbl.Dock = DockStyle.Fill;
            this.property1Lbl.Location = new System.Drawing.Point(6, 18);
            this.property1Lbl.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.property1Lbl.Name = "property1Lbl";
            this.property1Lbl.Size = new System.Drawing.Size(58, 31);
            this.property1Lbl.TabIndex = 0;
            this.property1Lbl.Text = "Property 1:";
            this.property1Lbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // property2Lbl
            // 
            this.property2Lbl.AutoSize = true;
            this.property2Lbl.Dock = DockStyle.Fill;
            this.property2Lbl.Location = new System.Drawing.Point(6, 49);
            this.property2Lbl.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.property2Lbl.Name = "property2Lbl";
            this.property2Lbl.Size = new System.Drawing.Size(58, 31);
            this.property2Lbl.TabIndex = 1;
            this.property2Lbl.Text = "Property 2:";
            this.property2Lbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // property1Mgr
            // 
            this.property1Mgr.ComboBox = this.property1Cbx;
            this.property1Mgr.Label = this.property1Lbl;
            this.property1Mgr.LabelTextFormat = "{0}:";
            // 
            // property2Mgr
            // 
            this.property2Mgr.ComboBox = this.property2Cbx;
            this.property2Mgr.Label = this.property2Lbl;
            this.property2Mgr.LabelTextFormat = "{0}:";
            // 
            // ChannelCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.layoutPnl);
            this.Name = "ChannelCtrl";
            this.Size = new System.Drawing.Size(260, 80);

            this.layoutPnl.ResumeLayout(false);
            this.layoutPnl.PerformLayout();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
