/*
 * A dialog that adds a new user interrupt or edits an existing one in the UserInterruptObjects
 * collection it is given: the user picks an interrupt group, an instance of that group and a
 * program, plus parameters that depend on the group. Loading the form runs Initialize, which fills
 * the group combo box. Selecting a group refills the ID list and shows only that group's parameter
 * rows, and UpdateInterruptInfo then builds or fetches the working InstanceOfInterrupt and fills
 * the controls from its Value. Parameter values travel as one comma-separated string in
 * entry.Value, written by SaveInterrupt and read by LoadInterrupt in the order of the interrupt
 * type's Fields, with controlMapping tying field names to controls. Apply validates, writes Value,
 * merges the working entry into ConfigObj.InterruptList, commits and raises evtUpdateDataContext;
 * OK applies only when the Apply button is enabled.
 */
using System.Collections.Generic;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Diagnostics.CodeAnalysis;

    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.BridgedObjects;
    using RA.CCW.Logger;
    using RA.CCW.Micro800.Globalization;
    using TorvaZa.GarriTia.Utilities;

    /// <summary>
    /// This form is used to configure a user interrupt
    /// </summary>
    public partial class ConfigureInterruptForm : Form
    {
        #region Constants
        /// <summary>
        /// invalid pou ID
        /// </summary>
        private const long INVALID_POUID = 0L;

        /// <summary>
        /// prefix of the embedded input
        /// </summary>
        private const string EMBEDDED_INPUT_PREFIX = "IO_EM_DI_{0:D2}";

        #endregion

        #region Field

        /// <summary>
        /// CCW logger
        /// </summary>
        private static CCWLogger logger;

        /// <summary>
        /// This event is raised when user interrupts are changed.
        /// </summary>
        public event dlgUpdateDataContext evtUpdateDataContext;

        /// <summary>
        /// a dictionary to map name to the control
        /// </summary>
        private Dictionary<string, Control> controlMapping;

        #endregion

        #region Public Property
        /// <summary>
        /// Interrupt instance to be configured
        /// </summary>
        public BridgedInterruptData.InterruptEntry InstanceOfInterrupt { get; set; }

        /// <summary>
        /// Interrupt instance id. 
        /// </summary>
        public int InterruptID { get; set; }

        /// <summary>
        /// Interrupt Configuration mode or New Instance mode
        /// Configure Mode: True
        /// New Instance Mode: False
        /// </summary>
        public bool IsConfiguring { get; set; }

        /// <summary>
        /// The entire user interrupts configuration from the controller tree, 
        /// which is used to help checking error.
        /// </summary>
        public UserInterruptObjects ConfigObj { get; set; }
        #endregion


        #region Private Property

        /// <summary>
        /// Gets logger
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static CCWLogger Logger
        {
            // Creates the logger on first use and keeps it in the static field, so all instances
            // of the form share one logger.
            get
            {
                if (logger == null)
                {
                    // GetCurrentMethod here is this getter, so DeclaringType is
                    // ConfigureInterruptForm and log entries are tagged with this class.
                    logger = CCWLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                }

                return logger;
            }
        }
        #endregion

        /// <summary>
        /// The constructor of ConfigureInterruptForm
        /// </summary>
        /// <param name="id">Interrupt Instance ID</param>
        /// <param name="obj">UserInterruptObject from Controller tree</param>
        /// <param name="editable">The configure control state </param>
        public ConfigureInterruptForm(int id, UserInterruptObjects obj, bool editable)
        {
            // The designer controls must exist before the localization resize and the caption
            // texts touch them.
            this.InitializeComponent();

            // Runs before any data is loaded; on a German UI it widens the form and its main
            // controls.
            this.CustomPageForLocalization();

            // Also fills the embedded input list, which Initialize later selects index 0 of.
            this.InitializeControlText();
            // Stays null until the Load event; the ID and program combo box handlers check for
            // null, so they do nothing while the lists are first bound.
            this.InstanceOfInterrupt = null;
            this.ConfigObj = obj;
            // Edit mode: UpdateInterruptInfo locks the group and ID selections and loads the
            // stored entry for id.
            this.IsConfiguring = true;
            this.InterruptID = id;
            // With editable false, both group boxes and all four buttons, Cancel and Help
            // included, are disabled; Escape still closes the form through ProcessCmdKey.
            this.SetControlState(editable);
        }

        /// <summary>
        /// The constructor of ConfigureInterruptForm
        /// </summary>
        /// <param name="obj">UserInterruptObject from Controller tree</param>
        public ConfigureInterruptForm(UserInterruptObjects obj)
        {
            this.InitializeComponent();

            this.CustomPageForLocalization();

            this.InitializeControlText();
            this.InstanceOfInterrupt = null;
            this.ConfigObj = obj;
            // Add mode: the lists leave out groups and IDs that already have entries, and
            // VerifyInterrupt checks for a duplicate instance.
            this.IsConfiguring = false;
            // Apply looks up a stored entry by InterruptID and adds the working entry as new when
            // that lookup returns null; buttonApply_Click replaces this value with the new
            // instance number after the first successful apply.
            this.InterruptID = -1;
        }

        /// <summary>
        /// change the layout of configure interrupt for the German localization
        /// </summary>
        private void CustomPageForLocalization()
        {
            // Extra pixels for the form, both group boxes and the properties table (width), and
            // for the four property inputs (width1).
            int width = 95;
            int width1 = 20;

            int lcid = CultureInfo.CurrentUICulture.LCID;
            // LCID 1031 is German (Germany); other cultures, including other German locales, keep
            // the designer layout. Example: the client area grows from 492 to 587 pixels wide and
            // each property combo box from 336 to 356.
            if (lcid == 1031)
            {
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width + width, this.ClientSize.Height);

                // Setting the size of groupBoxProps
                this.groupBoxProps.Size = new System.Drawing.Size(this.groupBoxProps.Size.Width + width, this.groupBoxProps.Size.Height);

                // Setting the size of layoutProperties
                this.layoutProperties.Size = new System.Drawing.Size(this.layoutProperties.Size.Width + width, this.layoutProperties.Size.Height);

                // The designer gives the two columns fixed widths of 112 and 327 pixels; default
                // ColumnStyle entries are AutoSize, so the columns follow the longer German labels
                // and the widened inputs.
                this.layoutProperties.ColumnStyles.Clear();
                this.layoutProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
                this.layoutProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());

                //// Setting the size of groupBoxParams
                this.groupBoxParams.Size = new System.Drawing.Size(this.groupBoxParams.Size.Width + width, this.groupBoxParams.Size.Height);

                this.comboBoxGroup.Size = new System.Drawing.Size(this.comboBoxGroup.Size.Width + width1, this.comboBoxGroup.Size.Height);
                this.comboBoxID.Size = new System.Drawing.Size(this.comboBoxID.Size.Width + width1, this.comboBoxID.Size.Height);
                this.textBoxDescription.Size = new System.Drawing.Size(this.textBoxDescription.Size.Width + width1, this.textBoxDescription.Size.Height);
                this.comboBoxProgram.Size = new System.Drawing.Size(this.comboBoxProgram.Size.Width + width1, this.comboBoxProgram.Size.Height);
            }
        }

        #region Initialization
        /// <summary>
        /// Initialize component text using resource
        /// </summary>
        private void InitializeControlText()
        {
            this.btnCancel.Text = PresentationAndUIRes.InterruptCancelCaption;
            this.btnOK.Text = PresentationAndUIRes.InterruptOKCaption;
            this.lblDescription.Text = PresentationAndUIRes.PresentationAndUIDescriptionCaption;
            // Only the program label gets a colon appended; the other captions are used as the
            // resources store them.
            this.lblProgram.Text = string.Format("{0}:", PresentationAndUIRes.InterruptProgramCaption);
            this.btnHelp.Text = PresentationAndUIRes.PresentationAndUIHelpCaption;
            this.btnApply.Text = PresentationAndUIRes.InterruptApplyCaption;
            this.lblInterruptType.Text = PresentationAndUIRes.InterruptInterruptTypeCaption;
            this.cbAutoStart.Text = PresentationAndUIRes.InterruptAutoStartCaption;
            this.lblSetPoint.Text = PresentationAndUIRes.InterruptSetPointCaption;
            this.cbLowPresetMask.Text = PresentationAndUIRes.InterruptMaskILCaption;
            this.cbHighPresetMask.Text = PresentationAndUIRes.InterruptMaskIHCaption;
            this.groupBoxProps.Text = PresentationAndUIRes.PresentationAndUIPropertiesCaption;
            this.lblSetPointUnit.Text = PresentationAndUIRes.InterruptMsCaption;
            this.cbUnderflowMask.Text = PresentationAndUIRes.InterruptMaskINCaption;
            this.cbOverflowMask.Text = PresentationAndUIRes.InterruptMaskIVCaption;
            this.lblEmbeddedInput.Text = PresentationAndUIRes.InterruptInputSelectCaption;
            this.groupBoxParams.Text = PresentationAndUIRes.InterruptParameterCaption;

            // build the embedded input combobox 
            for (int i = 0; i < SuperTDB.Instance.NumEII; i++)
            {
                // One item per embedded input reported by SuperTDB, named by zero-padded index:
                // with NumEII of 4 the list is IO_EM_DI_00 to IO_EM_DI_03. The list position
                // equals the input number, which SaveInterrupt stores and LoadInterrupt formats
                // back.
                this.comboBoxEmbeddedInput.Items.Add(string.Format(ConfigureInterruptForm.EMBEDDED_INPUT_PREFIX, i));
            }
            this.cbExecutingUserInterrupt.Text = PresentationAndUIRes.InterruptExecuteInterruptCaption;
            this.cbFunctionEnabled.Text = PresentationAndUIRes.InterruptFunctionEnabledCaption;
            this.cbPendingUserInterrupt.Text = PresentationAndUIRes.InterruptPendingInterruptCaption;
            this.cbLostUserInterrupt.Text = PresentationAndUIRes.InterruptLostInterruptCaption;
        }

        /// <summary>
        /// Get Full Group name
        /// </summary>
        /// <param name="groupName">Interrupt Group name</param>
        /// <returns>Full group name</returns>
        public string GetGroupFullName(string groupName)
        {
            // Builds the resource key from the group code, e.g. group STI gives
            // InterruptSTIFullNameCaption; ResourceManager.GetString returns null when no such key
            // exists, so an unknown group yields a null display name.
            string resKey = "Interrupt" + groupName + "FullNameCaption";
            return PresentationAndUIRes.ResourceManager.GetString(resKey, PresentationAndUIRes.Culture);
        }


        /// <summary>
        /// Get specific type from interrupt list 
        /// </summary>
        /// <param name="group">Interrupt group</param>
        private void UpdateInterruptTypes(string group)
        {
            List<BridgedInterruptData.InterruptType> InterruptTypeList = new List<BridgedInterruptData.InterruptType>();
            foreach (var type in this.ConfigObj.GetSpecificTypelist(group))
            {
                // An instance counts as taken when any entry in InterruptList already uses its
                // number.
                bool isExist = this.ConfigObj.InterruptList.Exists(data => data.InterruptInstance == type.Number);
                // Editing keeps every instance of the group listed; adding lists only free ones.
                // Example: instances 0, 1 and 2 with an entry for 1 give the list 0 and 2.
                if (IsConfiguring || !isExist)
                {
                    InterruptTypeList.Add(type);
                }
            }

            // These assignments can change the selection and so raise
            // comboBoxID_SelectedIndexChanged, which copies the selected type into
            // InstanceOfInterrupt once that exists.
            this.comboBoxID.DataSource = InterruptTypeList;
            this.comboBoxID.SelectedIndex = 0;
        }

        /// <summary>
        /// Get interrupt type group list which can be used. 
        /// </summary>
        /// <returns>Interrupt Type group</returns>
        private List<InterruptTypeGroup> GetInterruptGroups()
        {
            List<InterruptTypeGroup> interruptTypeGroups = new List<InterruptTypeGroup>();
            foreach (var group in this.ConfigObj.InterruptGroups)
            {
                // A group is full when it has as many entries as instance types; e.g. a group with
                // 4 types and 4 entries is left out when adding, while one with 3 of 4 stays.
                bool isFull = this.ConfigObj.GetSpecificTypeEntryList(group).Count == this.ConfigObj.GetSpecificTypelist(group).Count;
                // Edit mode lists every group; UpdateInterruptInfo then sets the locked combo box
                // text to the edited entry's group name, which needs that group in the list.
                if (IsConfiguring || !isFull)
                {
                    string fullName = this.GetGroupFullName(group);
                    // comboBoxGroup_SelectedIndexChanged passes the selected item's Name to
                    // UpdateInterruptTypes and UpdateControls as the group.
                    InterruptTypeGroup g = new InterruptTypeGroup(fullName, group);
                    interruptTypeGroups.Add(g);
                }
            }

            return interruptTypeGroups;
        }

        /// <summary>
        /// Get pou list.
        /// </summary>
        /// <returns>Pou list</returns>
        private List<BridgedInterruptData.PouEntry> GetPrograms()
        {
            if (this.ConfigObj != null)
            {
                // Refreshes the program list before it is filtered below.
                this.ConfigObj.UpdatePrograms();
            }

            // Stays 0, the constant for no program, when no entry with InterruptID is found, e.g.
            // while adding.
            long assignedPouNumber = ConfigureInterruptForm.INVALID_POUID;
            BridgedInterruptData.InterruptEntry entry = this.ConfigObj.GetSpecificEntryInstance(this.InterruptID);
            if (entry != null)
            {
                assignedPouNumber = entry.PouNumber;
            }

            List<BridgedInterruptData.PouEntry> PouEntryList = new List<BridgedInterruptData.PouEntry>();
            foreach (BridgedInterruptData.PouEntry pouEntry in this.ConfigObj.PouList)
            {
                // A program is free when no interrupt entry references its PouNumber.
                bool isExist = this.ConfigObj.InterruptList.Exists(data => pouEntry.PouNumber == data.PouNumber);
                // Free programs are offered, plus the one the edited entry already uses, so an
                // edit can keep its current program. Example: programs 5, 6 and 7, with 6 used by
                // the edited interrupt and 7 by another, give the list 5 and 6.
                if (!isExist || assignedPouNumber == pouEntry.PouNumber)
                {
                    PouEntryList.Add(pouEntry);
                }
            }

            return PouEntryList;
        }

        /// <summary>
        /// Config Control State
        /// </summary>
        /// <param name="editable">Editable value</param>
        private void SetControlState(bool editable)
        {
            this.groupBoxProps.Enabled = editable;
            this.groupBoxParams.Enabled = editable;
            this.btnOK.Enabled = editable;
            this.btnApply.Enabled = editable;
            this.btnCancel.Enabled = editable;
            this.btnHelp.Enabled = editable;
        }

        /// <summary>
        /// Initialize UI
        /// </summary>
        private void Initialize()
        {
            // Binding the groups and selecting the first one lead to
            // comboBoxGroup_SelectedIndexChanged, which fills the ID list and shows the parameter
            // rows for that group.
            this.comboBoxGroup.DataSource = this.GetInterruptGroups();
            // With no groups, e.g. every group full while adding, no selection is made and the ID
            // list is never bound.
            if (this.comboBoxGroup.Items.Count != 0)
            {
                this.comboBoxGroup.SelectedIndex = 0;
            }

            this.comboBoxProgram.DataSource = this.GetPrograms();
            // No program is preselected; in edit mode UpdateInterruptInfo then shows the assigned
            // program by name.
            this.comboBoxProgram.SelectedItem = null;

            // Parameter controls start at defaults; LoadInterrupt overwrites those that the
            // entry's Value covers.
            this.cbAutoStart.Checked = false;
            this.cbOverflowMask.Checked = false;
            this.cbUnderflowMask.Checked = false;
            this.cbHighPresetMask.Checked = false;
            this.cbLowPresetMask.Checked = false;

            if (this.comboBoxEmbeddedInput.Items != null && this.comboBoxEmbeddedInput.Items.Count > 0)
            {
                // Defaults to the first embedded input, IO_EM_DI_00.
                this.comboBoxEmbeddedInput.SelectedIndex = 0; 
            }

            // A set point of 0 passes VerifySetPoint.
            this.textBoxSetPoint.Text = "0";
            this.cbFunctionEnabled.Checked = false;
            this.cbPendingUserInterrupt.Checked = false;
            this.cbLostUserInterrupt.Checked = false;
            this.cbExecutingUserInterrupt.Checked = false;

            // Maps the field names used in an interrupt type's Fields to the controls that hold
            // them. GetControlByName upper-cases names before looking them up here, so all keys
            // are upper case; SaveInterrupt and LoadInterrupt read controls through this map,
            // which is built only here.
            this.controlMapping = new Dictionary<string, Control>()
                {
                    { "AS", this.cbAutoStart },
                    { "MV", this.cbOverflowMask },
                    { "MN", this.cbUnderflowMask },
                    { "MH", this.cbHighPresetMask },
                    { "ML", this.cbLowPresetMask },
                    { "IS", this.comboBoxEmbeddedInput },
                    { "SP", this.textBoxSetPoint },
                    { "ENABLED", this.cbFunctionEnabled },
                    { "PE", this.cbPendingUserInterrupt },
                    { "LS", this.cbLostUserInterrupt },
                    { "EX", this.cbExecutingUserInterrupt }
                };

            // Runs last, after the lists, defaults and map are in place, to create or load
            // InstanceOfInterrupt and show its values.
            this.UpdateInterruptInfo();
        }

        /// <summary>
        /// Update Control
        /// </summary>
        /// <param name="group">Interrupt group type</param>
        private void UpdateControls(string group)
        {
            // The ID and description labels are rebuilt from the group code each time the group
            // changes.
            this.labelID.Text = string.Format(
                "{0} {1}:",
                group,
                PresentationAndUIRes.InterruptColumnIDCaption);

            this.lblDescription.Text = string.Format(
                PresentationAndUIRes.InterruptConfigureDescriptionCaption,
                group);

            // Every group first gets the Auto Start row shown and all other parameter rows hidden;
            // the switch then reveals only that group's own rows.
            this.groupBoxParams.Visible = true;
            this.cbAutoStart.Visible = true;
            this.layoutAutoStart.Visible = true;

            this.cbFunctionEnabled.Visible = false;
            this.cbPendingUserInterrupt.Visible = false;
            this.cbLostUserInterrupt.Visible = false;
            this.cbExecutingUserInterrupt.Visible = false;

            this.layoutHSCMasks.Visible = false;
            this.cbOverflowMask.Visible = false;
            this.cbHighPresetMask.Visible = false;
            this.cbLowPresetMask.Visible = false;
            this.cbUnderflowMask.Visible = false;

            this.lblEmbeddedInput.Visible = false;
            this.comboBoxEmbeddedInput.Visible = false;
            this.layoutEIIParameters.Visible = false;

            this.lblSetPoint.Visible = false;
            this.lblSetPointUnit.Visible = false;
            this.textBoxSetPoint.Visible = false;
            this.layoutSTIParameters.Visible = false;

            switch (group)
            {
                // UFR shows no parameter controls: the whole Parameters box is hidden.
                case BridgedInterruptData.INTERRUPT_GROUP_UFR:
                    {
                        this.cbAutoStart.Visible = false;
                        this.layoutAutoStart.Visible = false;
                        this.groupBoxParams.Visible = false;
                        break;
                    }

                // EII adds the input select row.
                case BridgedInterruptData.INTERRUPT_GROUP_EII:
                    {
                        this.lblEmbeddedInput.Visible = true;
                        this.comboBoxEmbeddedInput.Visible = true;
                        this.layoutEIIParameters.Visible = true;
                        break;
                    }

                // HSC adds the four mask check boxes.
                case BridgedInterruptData.INTERRUPT_GROUP_HSC:
                    {
                        this.cbOverflowMask.Visible = true;
                        this.cbHighPresetMask.Visible = true;
                        this.cbUnderflowMask.Visible = true;
                        this.cbLowPresetMask.Visible = true;
                        this.layoutHSCMasks.Visible = true;
                        break;
                    }

                // STI adds the set point row with its unit label.
                case BridgedInterruptData.INTERRUPT_GROUP_STI:
                    {
                        this.lblSetPoint.Visible = true;
                        this.lblSetPointUnit.Visible = true;
                        this.textBoxSetPoint.Visible = true;
                        this.layoutSTIParameters.Visible = true;
                        break;
                    }

                // UPMUI keeps only the Auto Start row.
                case BridgedInterruptData.INTERRUPT_GROUP_UPMUI:
                    {
                        break;
                    }

                // Any other group keeps the reset state: Auto Start shown, every other row hidden.
                default:
                    {
                        return;
                    }
            }
        }

        #endregion

        #region Layout
        /// <summary>
        /// Update Interrupt Information based on configuration or instance()
        /// </summary>
        private void UpdateInterruptInfo()
        {
            //// Title
            string newInterruptText = string.Empty;
            // Edit mode takes group, ID and program from the stored entry for InterruptID and
            // locks the group and ID selections.
            if (this.IsConfiguring)
            {
                newInterruptText = PresentationAndUIRes.InterruptConfigureCaption + " ";

                //// Set group combobox
                BridgedInterruptData.InterruptType type =
                        this.ConfigObj.InterruptTypes.Find(interruptType => interruptType.Number == this.InterruptID);
                // Find returns the type whose Number equals InterruptID; setting the drop-down
                // list's text to the group's full name selects the matching item.
                this.comboBoxGroup.Text = this.GetGroupFullName(type.GetGroup());
                // Disabled so the edited entry cannot be moved to another group or instance.
                this.comboBoxGroup.Enabled = false;

                //// Set interrupt combobox
                this.comboBoxID.Text = type.Name;
                this.comboBoxID.Enabled = false;

                //// Set description text box
                this.textBoxDescription.Text = type.Name;

                //// Set interrupt instance 
                this.InstanceOfInterrupt = this.ConfigObj.GetSpecificEntryInstance(this.InterruptID).CopyTo(null);

                //// Set program combobox
                this.comboBoxProgram.Text = this.ConfigObj.PouNameAssignedTo(this.InstanceOfInterrupt);

                // Type and program names on the working entry are taken from what the dialog
                // displays.
                this.InstanceOfInterrupt.InterruptType = type.Name;
                this.InstanceOfInterrupt.AssignedPou = this.comboBoxProgram.Text;
                // The title is the configure caption, the group full name, " - ", then the
                // instance name.
                this.Text = newInterruptText + this.comboBoxGroup.Text + " - " + this.comboBoxID.Text;
                // Nothing has changed yet; the change handlers turn Apply back on.
                this.btnApply.Enabled = false;
            }
            else
            {
                // Add mode: a fresh entry takes the number and name of the selected ID, which the
                // group handler chose during Initialize when any ID was free.
                BridgedInterruptData.InterruptEntry entry = new BridgedInterruptData.InterruptEntry();
                BridgedInterruptData.InterruptType type = this.comboBoxID.SelectedItem as BridgedInterruptData.InterruptType;
                // Every group full leaves the lists empty and no type chosen.
                if (type != null)
                {
                    this.textBoxDescription.Text = type.Name;
                    entry.InterruptInstance = type.Number;
                    entry.InterruptType = type.Name;
                }
                // ConfigObj supplies the program name for the new entry.
                entry.AssignedPou = this.ConfigObj.PouNameAssignedTo(entry);
                this.InstanceOfInterrupt = entry;
            }

            // Both paths end by filling the parameter controls from the entry; LoadInterrupt
            // returns early when Value is null, leaving the defaults from Initialize.
            this.LoadInterrupt(this.InstanceOfInterrupt);
        }

        #endregion

        #region Data Save & Load

        /// <summary>
        /// Save Interrupt Information to field
        /// </summary>
        /// <param name="entry">The interrupt entry which will be configured.</param>
        private void SaveInterrupt(BridgedInterruptData.InterruptEntry entry)
        {
            // A null entry, or one whose type ConfigObj cannot resolve, is left unchanged.
            if (entry == null)
            {
                return;
            }

            BridgedInterruptData.InterruptType type = this.ConfigObj.InterruptTypeOf(entry);
            if (type == null)
            {
                return;
            }

            // Builds Value as the field values joined by commas, in the order of type.Fields.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Counts down so that the last written value gets no trailing comma.
            int fieldCount = type.Fields.Count;
            foreach (BridgedInterruptData.Fields field in type.Fields)
            {
                Control ctrl = this.GetControlByName(field.Name);
                if (ctrl != null)
                {
                    string text;
                    // The embedded input is stored as its list index, not its text: IO_EM_DI_03 is
                    // written as 3.
                    if (ctrl == this.comboBoxEmbeddedInput)
                    {
                        var comboBox = ctrl as ComboBox;
                        text = comboBox.SelectedIndex.ToString();
                    }
                    else if (ctrl is CheckBox)
                    {
                        var checkBox = ctrl as CheckBox;
                        // Check boxes are stored as True or False.
                        text = checkBox.Checked ? "True" : "False";
                    }
                    else
                    {
                        // Any other control, such as the set point box, stores its raw text.
                        text = ctrl.Text;
                    }

                    fieldCount--;
                    // Example: fields AS then SP, Auto Start checked and set point 250. AS gives
                    // "True," and SP, the last, gives "250", so Value is "True,250".
                    if (fieldCount == 0)
                    {
                        sb.Append(text);
                    }
                    else
                    {
                        sb.Append(text + ",");
                    }
                }
            }

            // A type without fields still gets a Value of False rather than an empty string.
            if (type.Fields.Count == 0)
            {
                sb.Append("False");
            }

            entry.Value = sb.ToString();
        }

        /// <summary>
        /// Load Interrupt Information from field
        /// </summary>
        /// <param name="entry">The interrupt will be configured and loaded</param>
        private void LoadInterrupt(BridgedInterruptData.InterruptEntry entry)
        {
            if (entry == null)
            {
                return;
            }

            BridgedInterruptData.InterruptType type = this.ConfigObj.InterruptTypeOf(entry);
            if (type == null)
            {
                return;
            }

            // A null Value means nothing to load; the controls keep their current values.
            if (entry.Value == null)
            {
                return;
            }

            try
            {
                // Splits the Value written by SaveInterrupt; values are applied only when their
                // count equals the number of fields, otherwise nothing changes. Example:
                // "True,250" for fields AS and SP checks Auto Start and sets the set point to 250.
                string[] texts = entry.Value.Split(',');
                if (texts.Length == type.Fields.Count)
                {
                    // index walks the split values and advances only when a field has a control.
                    int index = 0;
                    foreach (BridgedInterruptData.Fields field in type.Fields)
                    {
                        Control ctrl = this.GetControlByName(field.Name);
                        if (ctrl != null)
                        {
                            if (ctrl == this.comboBoxEmbeddedInput)
                            {
                                var comboBox = ctrl as ComboBox;
                                int selectedIndex = 0;
                                // A non-numeric stored index leaves selectedIndex at 0, which
                                // selects IO_EM_DI_00; "3" becomes IO_EM_DI_03, and setting the
                                // drop-down list's text selects that item.
                                int.TryParse(texts[index++], out selectedIndex);
                                comboBox.Text = string.Format(ConfigureInterruptForm.EMBEDDED_INPUT_PREFIX, selectedIndex);
                            }
                            else if (ctrl is CheckBox)
                            {
                                var checkBox = ctrl as CheckBox;
                                // Any text other than True, in any letter case, unchecks the box.
                                checkBox.Checked = string.Equals(texts[index++], "True", StringComparison.OrdinalIgnoreCase);
                            }
                            else
                            {
                                ctrl.Text = texts[index++];
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged; if one occurs partway through, the controls before it
                // already hold loaded values.
                Logger.ErrorFormat("Error while loading interrupt instance: {0}", e.Message);
            }
        }

        /// <summary>
        /// Get Control By Name which is defined in specification.
        /// </summary>
        /// <param name="name">input name defined in spec</param>
        /// <returns>the mapped control</returns>
        private Control GetControlByName(string name)
        {
            Control control = null;
            // Null or empty names map to no control.
            if (string.IsNullOrEmpty(name))
            {
                return control;
            }

            // Names are matched to the map case-insensitively by upper-casing; TryGetValue leaves
            // control null when there is no key.
            this.controlMapping.TryGetValue(name.ToUpperInvariant(), out control);
            if (control == null)
            {
                // Fallback: search every control on the form, depth-first, for one whose Name
                // equals the field name exactly, letter case included; the first match wins.
                List<Control> allControls = this.GetAllControls(this);
                foreach (Control ctrl in allControls)
                {
                    if (ctrl.Name.Equals(name))
                    {
                        control = ctrl;
                        break;
                    }
                }
            }

            return control;
        }

        /// <summary>
        /// Get all controls
        /// </summary>
        /// <param name="control">Control</param>
        /// <returns>The list of control</returns>
        private List<Control> GetAllControls(Control control)
        {
            List<Control> childCtrls = new List<Control>();
            // A null control or one without children yields an empty list, which ends the
            // recursion.
            if (control == null || control.Controls.Count == 0)
            {
                return childCtrls;
            }

            // Each child is added before its own descendants, so parents come before their
            // children in the result.
            foreach (Control ctrl in control.Controls)
            {
                childCtrls.Add(ctrl);
                if (ctrl.Controls.Count > 0)
                {
                    childCtrls.AddRange(this.GetAllControls(ctrl));
                }
            }

            return childCtrls;
        }
        #endregion

        #region Operation
        /// <summary>
        /// Update interrupt entry
        /// </summary>
        /// <param name="entry">The interrupt entry which will be updated</param>
        private void UpdateInterruptEntry(BridgedInterruptData.InterruptEntry entry)
        {
            // Copies the selected ID, program and parameter values into entry; HandleItemChanged
            // calls this on a fresh entry to compare it with InstanceOfInterrupt.
            BridgedInterruptData.InterruptType type = this.comboBoxID.SelectedItem as BridgedInterruptData.InterruptType;
            if (type != null)
            {
                entry.InterruptInstance = type.Number;
                entry.InterruptType = type.Name;
            }

            // With no program selected, the entry keeps its existing PouNumber and program name.
            BridgedInterruptData.PouEntry program = this.comboBoxProgram.SelectedItem as BridgedInterruptData.PouEntry;
            if (program != null)
            {
                entry.PouNumber = program.PouNumber;
                entry.AssignedPou = program.Name;
            }

            // Parameter values are written last, into entry.Value.
            this.SaveInterrupt(entry);
        }

        /// <summary>
        /// Verify Pou Program
        /// </summary>
        /// <returns>Validation result</returns>
        private bool VerifyProgram()
        {
            // PouNumber 0 means no program was chosen, e.g. when Initialize cleared the selection
            // and the user picked none; the message names the interrupt type.
            if (this.InstanceOfInterrupt.PouNumber == ConfigureInterruptForm.INVALID_POUID)
            {
                MessageBox.Show(
                   string.Format(DataAndMetadataRes.UserInterruptInvalidMessage, this.InstanceOfInterrupt.InterruptType),
                   PresentationAndUIRes.ConnectedComponentsCaption,
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Hand);

                return false;
            }

            // ConfigObj is asked with this entry's instance number and program; a true result
            // blocks saving with the duplicate program message.
            if (this.ConfigObj.IsPOUUsed(this.InstanceOfInterrupt.InterruptInstance, this.InstanceOfInterrupt.PouNumber))
            {
                MessageBox.Show(
                    PresentationAndUIRes.InterruptDuplicateProgramMessage,
                    PresentationAndUIRes.ConnectedComponentsCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verify interrupt instance
        /// </summary>
        /// <returns>Validation result</returns>
        private bool VerifyInterrupt()
        {
            // Only new entries are checked for an instance already in use; edits keep their own
            // instance.
            if (!this.IsConfiguring && this.ConfigObj.IsInterruptUsed(this.ConfigObj.InterruptTypeOf(this.InstanceOfInterrupt)))
            {
                MessageBox.Show(
                    PresentationAndUIRes.InterruptDuplicateInterruptMessage,
                    PresentationAndUIRes.ConnectedComponentsCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verify embedded input
        /// </summary>
        /// <returns>Validation result</returns>
        private bool VerifyEmbeddedInput()
        {
            // Only EII shows this combo box, so other groups pass.
            if (!this.comboBoxEmbeddedInput.Visible)
            {
                return true;
            }

            var type = this.ConfigObj.InterruptTypeOf(this.InstanceOfInterrupt);
            // EIIindex is the position of the IS field in the comma list; e.g. fields AS then IS
            // give 1.
            int EIIindex = 0;
            foreach (BridgedInterruptData.Fields field in type.Fields)
            {
                if (field.Name == "IS")
                {
                    break;
                }

                EIIindex++;
            }

            bool isExist = false;
            // Compares the chosen input with the stored input of every entry in the same group.
            foreach (var interrupt in this.ConfigObj.GetSpecificTypeEntryList(type.GetGroup()))
            {
                if (interrupt.Value != null)
                {
                    string[] texts = interrupt.Value.Split(',');
                    // Entries without a value at that position are skipped; an unparsable value
                    // counts as input 0.
                    if (EIIindex < texts.Length)
                    {
                        int selectedIndex = 0;
                        int.TryParse(texts[EIIindex], out selectedIndex);
                        if (this.comboBoxEmbeddedInput.SelectedIndex == selectedIndex)
                        {
                            // When editing, a match on the edited entry's own instance is ignored,
                            // so keeping the same input passes. Example: editing instance 1 on
                            // IO_EM_DI_02 passes, but choosing input 2 while instance 0 uses it
                            // fails.
                            if (this.IsConfiguring)
                            {
                                if (this.InstanceOfInterrupt.InterruptInstance
                                    != interrupt.InterruptInstance)
                                {
                                    isExist = true;
                                }
                            }
                            else
                            {
                                isExist = true;
                            }
                        }
                    }
                }
            }

            if (isExist)
            {
                // The message names the input by its displayed text, e.g. IO_EM_DI_02.
                MessageBox.Show(
                    string.Format(PresentationAndUIRes.InterruptInputSelectUsedMessage, this.comboBoxEmbeddedInput.Text),
                    PresentationAndUIRes.ConnectedComponentsCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verify setpoint
        /// </summary>
        /// <returns>Validation result</returns>
        private bool VerifySetPoint()
        {
            // Only STI shows the set point, so other groups pass.
            if (!this.textBoxSetPoint.Visible)
            {
                return true;
            }

            // Digits only: empty text, signs, spaces and decimals are rejected, e.g. "-1" and
            // "1.5".
            var setPoint = new System.Text.RegularExpressions.Regex(@"^[0-9]+$");
            if (!setPoint.IsMatch(this.textBoxSetPoint.Text))
            {
                MessageBox.Show(
                    PresentationAndUIRes.InterruptInvalidSetPointRangeMessage,
                    PresentationAndUIRes.ConnectedComponentsCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return false;
            }

            int result = 0;
            // TryParse also fails on digit strings too large for int; the text box limits typed
            // input to 5 characters.
            bool isNumber = int.TryParse(this.textBoxSetPoint.Text, out result);
            // The accepted range is 0 to 65535: "65535" passes, "65536" fails.
            if (!isNumber || result >= 65536)
            {
                MessageBox.Show(
                    PresentationAndUIRes.InterruptInvalidSetPointRangeMessage,
                    PresentationAndUIRes.ConnectedComponentsCaption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Verify interrupt data
        /// </summary>
        /// <returns>Validation result</returns>
        private bool VerifyInterruptData()
        {
            // Checks run in this order and stop at the first failure, which has shown its message;
            // focus moves to the control the failed check is about.
            if (!this.VerifyInterrupt())
            {
                this.comboBoxID.Focus();
                return false;
            }


            if (!this.VerifyProgram())
            {
                this.comboBoxProgram.Focus();
                return false;
            }

            if (!this.VerifyEmbeddedInput())
            {
                this.comboBoxEmbeddedInput.Focus();
                return false;
            }

            if (!this.VerifySetPoint())
            {
                this.textBoxSetPoint.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Call to verify inputs and apply the configuration. 
        /// If it's a new instance, add the new instance. 
        /// Otherwise, update the interrupt
        /// </summary>
        /// <returns>Verify result</returns>
        private bool Apply()
        {
            // Validation reads InstanceOfInterrupt, whose ID and program the combo box handlers
            // keep current; parameter values are written into it only after every check passes.
            if (this.VerifyInterruptData())
            {
                this.SaveInterrupt(this.InstanceOfInterrupt);

                // A stored entry for InterruptID means an edit; otherwise the working entry is
                // added as new.
                BridgedInterruptData.InterruptEntry entry = this.ConfigObj.GetSpecificEntryInstance(this.InterruptID);
                if (entry != null)
                {
                    // Only an actual difference triggers the project clean before the working
                    // values are copied into the stored entry.
                    if (!this.InstanceOfInterrupt.Equals(entry))
                    {
                        //// clean project when subscript validity is changed after saved to project.
                        CCWShellUtilities.Instance.CleanMicro800Project(false);
                    }

                    this.InstanceOfInterrupt.CopyTo(entry);
                }
                else
                {
                    // The working entry object itself goes into the list, and adding always cleans
                    // the project.
                    this.ConfigObj.InterruptList.Add(this.InstanceOfInterrupt);

                    //// clean project when subscript count is changed after saved to project.
                    CCWShellUtilities.Instance.CleanMicro800Project(false);
                }

                // write configuration data to project
                if (this.ConfigObj != null)
                {
                    // Commit runs after both the edit and the add path.
                    this.ConfigObj.Commit();
                }

                // True lets btnOK_Click close the dialog and lets buttonApply_Click switch to edit
                // mode.
                return true;
            }

            return false;
        }

        #endregion

        #region Event Handler
        /// <summary>
        /// Implement the handle to processes Windows messages. 
        /// Close the form when user press "Esc" key.
        /// </summary>
        /// <param name="msg">The Windows Message to process</param>
        /// <param name="keyData">One of the Keys.</param>
        /// <returns>true if the message was processed by the control; otherwise, false.</returns>
        [System.Security.SecuritySafeCritical]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:Do not indirectly expose methods with link demands", Justification = "Microsoft bug on conflict between CA2122 and CA2135")]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form in every state, even when SetControlState disabled Cancel; no
            // DialogResult is set here.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// notify the configure and program combo box that needs update.
        /// </summary>
        /// <param name="sender">the object which sends this notification</param>
        /// <param name="e">Event arguments</param>
        private void ConfigureInterruptForm_Load(object sender, EventArgs e)
        {
            // Lists and values are filled when the form loads, not in the constructor.
            this.Initialize();
        }

        /// <summary>
        /// Update interrupt configuration when choose another interrupt type in interrupt ID
        /// combobox.
        /// </summary>
        /// <param name="sender">Interrupt ID combobox</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the lists are first bound, before InstanceOfInterrupt exists.
            if (this.InstanceOfInterrupt != null)
            {
                BridgedInterruptData.InterruptType type = this.comboBoxID.SelectedItem as BridgedInterruptData.InterruptType;
                this.InstanceOfInterrupt.InterruptInstance = type.Number;
                this.textBoxDescription.Text = type.Name;
                this.InstanceOfInterrupt.InterruptType = type.Name;
                // Any ID change enables Apply without comparing against the stored entry.
                this.btnApply.Enabled = true;
            }
        }

        /// <summary>
        /// Update interrupt configuration when choose another program name in pou
        /// combobox.
        /// </summary>
        /// <param name="sender">Program Name combobox</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxProgram_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.InstanceOfInterrupt != null)
            {
                BridgedInterruptData.PouEntry program = this.comboBoxProgram.SelectedItem as BridgedInterruptData.PouEntry;
                if (program != null)
                {
                    this.InstanceOfInterrupt.PouNumber = program.PouNumber;
                    this.InstanceOfInterrupt.AssignedPou = program.Name;
                    // A chosen program enables Apply; a cleared selection changes nothing.
                    this.btnApply.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Apply the configuration and close the interface
        /// </summary>
        /// <param name="sender">Ok button</param>
        /// <param name="e">Event arguments</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool isClose = false;
            // Apply disabled means nothing changed since the last save, so OK just closes; a
            // failed Apply keeps the dialog open for correction.
            if (this.btnApply.Enabled)
            {
                if (this.Apply())
                {
                    isClose = true;
                }
            }
            else
            {
                isClose = true;
            }

            if (isClose)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                // Listeners are notified after the form has closed, and only when it closed
                // through OK.
                this.evtUpdateDataContext?.Invoke();
            }
        }

        /// <summary>
        /// Apply the configuration without closing the configure dialog.
        /// </summary>
        /// <param name="sender">Apply button</param>
        /// <param name="e">Event arguments</param>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (this.Apply())
            {
                // Apply stays off until the next change.
                this.btnApply.Enabled = false;

                //// New Instance
                if (!this.IsConfiguring)
                {
                    // After adding, the dialog becomes an editor for the instance just added:
                    // InterruptID now finds the stored entry, and UpdateInterruptInfo locks group
                    // and ID and reloads the values.
                    this.IsConfiguring = true;
                    this.InterruptID = this.InstanceOfInterrupt.InterruptInstance;
                    this.UpdateInterruptInfo();
                }
                // Listeners are told after every successful apply, in both modes.
                this.evtUpdateDataContext?.Invoke();
            }
        }

        /// <summary>
        /// Open Help for the interrupt dialog
        /// </summary>
        /// <param name="sender">Help button</param>
        /// <param name="e">Event arguments</param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The Help button and F1 open the same help topic.
            Utility.DisplayF1HelpTopic("UserInterruptForm");
        }

        /// <summary>
        /// Show help when key F1 is pressed
        /// </summary>
        /// <param name="sender">Control sending NotifyList notification</param>
        /// <param name="hlpevent">HelpEventArgs object containing event parameters</param>
        private void ConfigureInterruptForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Utility.DisplayF1HelpTopic("UserInterruptForm");
        }

        /// <summary>
        /// Notify Changed event when any item is changed
        /// </summary>
        /// <param name="sender">Items that could be changed</param>
        /// <param name="e">Event arguments</param>
        private void HandleItemChanged(object sender, EventArgs e)
        {
            // Add mode does not track changes; Apply keeps whatever state the combo box handlers
            // left.
            if (!this.IsConfiguring)
            {
                return;
            }
            else
            {
                // Builds a separate entry from the controls and compares it with the working entry
                // using Equals, so undoing a change turns Apply off again.
                BridgedInterruptData.InterruptEntry entry = new BridgedInterruptData.InterruptEntry();
                this.UpdateInterruptEntry(entry);
                if (!entry.Equals(this.InstanceOfInterrupt))
                {
                    this.btnApply.Enabled = true;
                }
                else
                {
                    this.btnApply.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Update Interrupt type and set title as group type is changed.
        /// </summary>
        /// <param name="sender">groupCombobox</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            InterruptTypeGroup selectedGroup = this.comboBoxGroup.SelectedItem as InterruptTypeGroup;
            if (selectedGroup == null)
            {
                return;
            }

            // Refills the IDs for the group, then shows that group's parameter rows.
            this.UpdateInterruptTypes(selectedGroup.Name);
            this.UpdateControls(selectedGroup.Name);

            if (!this.IsConfiguring)
            {
                // In add mode the title follows the group: the add caption formatted with the
                // group's full name.
                this.Text = string.Format(
                    PresentationAndUIRes.InterruptConfigureAddCaption,
                    this.comboBoxGroup.Text);
            }
        }

        /// <summary>
        /// delegate for notifying that this form has requested changes to the settings.
        /// </summary>
        public delegate void dlgUpdateDataContext();
        #endregion
    }
}
