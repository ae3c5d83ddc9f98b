/*
 * A WinForms user control that shows one indexed channel as a titled column of rows, each row
 * holding a caption label and a value control built from an indexed property descriptor. The
 * constructor stores the owning plugin control, index, row index and colors, then UpdateProperties
 * throws away the designer-built rows and creates, for each descriptor, a label and a matching
 * value control whose manager is stored in ControlMgrDict. Integer-box managers raise
 * ValueChanged, which runs UpdateValueMgr; it asks the presenter to validate every integer value
 * and writes back each manager's validity and error message. Title and background are recomputed
 * whenever index, row index or colors change, and the change handlers are detached when the handle
 * is destroyed for good.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using RA.CCW.UI.Framework;
using RA.CCW.Micro800.Globalization;
using TorvaZa.GarriTia;
using TorvaZa.GarriTia.Utilities.WinForms;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages {
    public partial class TrimPotChannelCtrl : UserControl {
        #region Constructors

        /// <summary>
        /// InitializeComponent must run first so the designer controls exist before
        /// UpdateProperties disposes them, and ControlMgrDict must be created before
        /// UpdateProperties runs, because that method adds managers to it without a null check.
        /// </summary>
        public TrimPotChannelCtrl(TrimPotPluginCtrl parent, int index, int rowIndex, Color evenRowBgColor, Color oddRowBgColor) {
            InitializeComponent();
            TrimPotUI = parent;
            this.index = index;
            this.rowIndex = rowIndex;
            this.origBackColor = evenRowBgColor;
            this.altRowBgColor = oddRowBgColor;

            // Managers are created with this container, so it must exist before any of them are
            // built.
            if (components == null) {
                components = new System.ComponentModel.Container();
            }
            ControlMgrDict = new Dictionary<PropDescriptor, LabeledControlMgr>();
            
            if (!DesignMode) {
                UpdateProperties();
                UpdateItemTitle();
                UpdateBackColor();
            }

            Refresh();
        }

        #endregion

        #region Fields

        /// <summary>
        /// Each channel gets a block of NumTrimPotsInCurrentSlot + 1 tab indices above this base.
        /// For example, with 2 trimpots and Index 3 the block starts at 3100 + 3 * 3 = 3109, and
        /// property k gets 3109 + k.
        /// </summary>
        private const int TabIndexBase = 3100;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string itemTitle = PresentationAndUIRes.ChannelCtrlGroupCaption;

        /// <summary>
        /// A list set on this control takes priority; while it is null, Properties falls back to
        /// the parent's list.
        /// </summary>
        IList<IndexedPropDescriptor> properties;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int index;

        int rowIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Color origBackColor = Color.Transparent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Color altRowBgColor = Color.Empty;
        
        object internalSyncRoot = new object();


        #endregion

        #region Properties

        private TrimPotPluginCtrl TrimPotUI { get; set; }

        public IList<IndexedPropDescriptor> Properties {
            get { return properties ?? (TrimPotUI != null ? TrimPotUI.Properties : properties); }
            set {
                // The comparison is by reference, so assigning the same list again does not
                // rebuild the rows.
                if (value != properties) {
                    properties = value;
                    UpdateProperties();
                }
            }
        }
        public string ItemTitle {
            get { return itemTitle; }
            set { itemTitle = value;
                    UpdateItemTitle();
            }
        }
        public int Index {
            get { return index; }
            set { index = value;
                    UpdateItemTitle();
            }
        }
        internal int RowIndex {
            get { return rowIndex; }
            set { rowIndex = value;
                    UpdateBackColor();
            }
        }
        /// <summary>
        /// Holds the even-row color; the color actually painted is base.BackColor, which
        /// UpdateBackColor chooses.
        /// </summary>
        public Color BackColor {
            get { return origBackColor; }
            set { origBackColor = value;
                    UpdateBackColor();
            }
        }
        internal Color AltRowBgColor {
            get { return altRowBgColor; }
            set { altRowBgColor = value;
                    UpdateBackColor();
            }
        }

        private TrimPotsChannelsPresenter Presenter {
            get { return TrimPotUI == null ? null : TrimPotUI.UPMPresenter as TrimPotsChannelsPresenter; }
        }
        private int NumTrimPotsInCurrentSlot
        {
            // With no presenter this is 0, so each channel's tab block shrinks to one index per
            // channel.
            get { return Presenter == null ? 0 : Presenter.NoOfTrimPotInCurrentSlot; }
        }

        /// <summary>
        /// Keyed by descriptor, so a descriptor that appears twice in Properties makes Add throw.
        /// </summary>
        internal Dictionary<PropDescriptor, LabeledControlMgr> ControlMgrDict { get; private set; }

        #endregion

        #region Events

        public event EventHandler<ValueChangedEventArgs> PropertyValueChanged;
        protected virtual void OnPropertyValueChanged(ValueChangedEventArgs e) {
            if (PropertyValueChanged != null)
                PropertyValueChanged(this, e);
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// The help keyword is looked up from this control's Name each time the pointer enters the
        /// panel.
        /// </summary>
        private void layoutPnl_MouseEnter(object sender, EventArgs e) {
            String content = CCWHelpContext.HelpTopicProvider.Instance.GetTopic(Name);
            CCWHelpContext.CCWHelpContextProvider.Instance.SetKeyword(content);
        }

        #endregion

        #region Private Methods

        private void UpdateItemTitle() {
            // For example, itemTitle "X" and index 2 give "X 2".
            indexedItemTitleLbl.Text = string.Format("{0} {1}", itemTitle, index);
        }

        private void UpdateBackColor() {
            // Only odd rows use the alternate color, and only when one is set. For example,
            // RowIndex 3 with AltRowBgColor Empty falls back to origBackColor.
            base.BackColor = RowIndex % 2 == 1 && AltRowBgColor != Color.Empty ? AltRowBgColor : origBackColor;
        }

        private void UpdateProperties() {
            // temporarily suspend the layout
            SuspendLayout();

            // remove event handlers, unregister controls, and dispose
            Utilities.WinForms.Controls.RemoveAndDisposeAll<LabeledControlMgr>(components);
            // Managers were already disposed through the container above, so the dictionary is
            // emptied to keep it from holding disposed managers.
            if (ControlMgrDict != null) ControlMgrDict.Clear();

            // clear and rebuild the form
            layoutPnl.Controls.Remove(indexedItemTitleLbl);
            // The title label was taken out first so it survives; the array snapshot is needed
            // because disposing a control removes it from the collection being walked.
            foreach (Control ctrl in layoutPnl.Controls.Cast<Control>().ToArray()) ctrl.Dispose();
            layoutPnl.Controls.Clear();
            layoutPnl.RowStyles.Clear();
            // Row 0 is the title, and each property adds one row, so property k lands in row k +
            // 1.
            layoutPnl.RowCount = 1;
            layoutPnl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layoutPnl.Controls.Add(indexedItemTitleLbl, 0, 0);
            layoutPnl.SetColumnSpan(indexedItemTitleLbl, 2);

            if (null != Properties && Properties.Count > 0) {
                // Calculate the base tab index
                var tabIndex = TabIndexBase + (NumTrimPotsInCurrentSlot + 1) * Index;
                var propertyIndex = -1;
                foreach (var propDesc in Properties) {
                    // The descriptor's SyncRoot is held while its text, range and read-only state
                    // are read and its controls are built.
                    lock (propDesc.SyncRoot) {
                        ++propertyIndex;
                        layoutPnl.RowCount += 1;
                        layoutPnl.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                        // Create the label
                        var lbl = new Label() {Name = string.Format("property{0}Lbl", propertyIndex),
                                                                Text = propDesc.Text,
                                                                TextAlign = ContentAlignment.MiddleLeft,
                                                                AutoSize = true,
                                                                Dock = DockStyle.Fill,
                                                                Margin = new Padding(6, 0, 3, 0)
                        };
                        layoutPnl.Controls.Add(lbl, 0, layoutPnl.RowCount - 1);

                        // Create the control and its manager
                        Control ctrl = null;
                        LabeledControlMgr mgr = null;
                        var toolTip = new ToolTip();

                        // Read-only with no range shows a plain label; a Set range shows a combo
                        // box even when read-only; a continuous integer shows an integer box,
                        // disabled when read-only; any other combination throws.
                        if (propDesc.IsReadOnly && propDesc.ValueRangeType == RangeType.None) {
                            ctrl = new Label() {TextAlign = ContentAlignment.MiddleLeft};
                            mgr = new LabeledLabelMgr(components) {ValueLabel = (Label) ctrl};
                        }
                        else if (propDesc.ValueRangeType == RangeType.Set) {
                            ctrl = new ComboBox();
                            mgr = new LabeledComboBoxMgr(components) {ComboBox = (ComboBox) ctrl};
                        }
                        else if (propDesc.ValueRangeType == RangeType.Continuous &&
                                    Utilities.Types.IsInteger(propDesc.RawValueType))
                        {
                            ctrl = new IntegerBox {BackColor = Color.White};
                            layoutPnl.Controls.Add(ctrl);

                            if (propDesc.IsReadOnly) { ctrl.Enabled = false; }

                            mgr = new LabeledIntegerBoxMgr(components) {
                                IntegerBox = (IntegerBox)ctrl,
                                ErrorMessage = string.Empty,
                                ErrorMessageToolTip = toolTip,
                                InvalidBackColor = Color.Red,
                                IsVerifyValue = true,
                                IsVerificationExternal=true
                            };
                        }
                        else
                            throw new NotSupportedException(
                                string.Format("Unsupported range type ({0}) and/or raw value type ({1}).",
                                propDesc.ValueRangeType.ToString(), propDesc.RawValueType.Name));

                        // Configure the control
                        ctrl.Name = string.Format("property{0}Ctrl", propertyIndex);
                        ctrl.Dock = DockStyle.Left;
                        // The width comes from the parent, so when there are properties this
                        // control needs a non-null parent.
                        ctrl.Width = TrimPotUI.ValueControlWidth;
                        ctrl.Margin = new Padding(6, 4, 6, 4);
                        // Offsets into this channel's block, e.g. 3109 + 0, 3109 + 1 for the first
                        // two properties.
                        ctrl.TabIndex = tabIndex + propertyIndex;
                        layoutPnl.Controls.Add(ctrl, 1, layoutPnl.RowCount - 1);

                        // Configure the manager
                        mgr.Label = lbl;
                        mgr.LabelTextFormat = "{0}:";
                        mgr.Index = this.Index;
                        mgr.PropDesc = propDesc;
                        // The manager is only registered after its label, format, index and
                        // descriptor are set.
                        ControlMgrDict.Add(propDesc, mgr);

                        // Only integer-box managers are wired for validation; removing before
                        // adding keeps exactly one subscription if this runs twice on the same
                        // manager.
                        if (mgr is LabeledIntegerBoxMgr)
                        {
                            mgr.ValueChanged -= new System.EventHandler<ValueChangedEventArgs>(valueMgr_ValueChanged);
                            mgr.ValueChanged += new System.EventHandler<ValueChangedEventArgs>(valueMgr_ValueChanged);

                        }
                    }//propDesc.SyncRoot
                }
                // Runs once after every manager exists so the initial values are shown as valid or
                // invalid.
                UpdateValueMgr();
            }
            
            // Perform the layout
            ResumeLayout(true);


        }

        private void valueMgr_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Any single value change re-validates every integer box, not only the sender.
            UpdateValueMgr();
        }

        private void UpdateValueMgr()
        {
            // Without a presenter nothing is validated, and managers keep their earlier validity
            // and message.
            if (Presenter == null)
            {
                return;
            }
            string result = string.Empty;
            bool isValueValid = false;
            foreach (var lblMgr in ControlMgrDict.Values)
            {
                if (lblMgr is LabeledIntegerBoxMgr)
                {
                    // Reset on each pass so one box's error text never carries over to the next.
                    result = string.Empty;
                     isValueValid = Presenter.Validate(lblMgr.Value, ref result);
                     (lblMgr as LabeledIntegerBoxMgr).IsValueValid = isValueValid;
                     (lblMgr as LabeledIntegerBoxMgr).ErrorMessage = result;

                }
            }


        }
        /// <summary>
        /// The handlers are detached when the window handle goes away for good so the managers no
        /// longer call back into this control; a handle that is only recreated keeps them.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (!RecreatingHandle)
            {
                foreach (var lblMgr in ControlMgrDict.Values)
                {
                    if (lblMgr is LabeledIntegerBoxMgr)
                    {
                        lblMgr.ValueChanged-=new System.EventHandler<ValueChangedEventArgs>(valueMgr_ValueChanged);
                    }
                }
            }
            base.OnHandleDestroyed(e);
        }
        #endregion
    }
}
