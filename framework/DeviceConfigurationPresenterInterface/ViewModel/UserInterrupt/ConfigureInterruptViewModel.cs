/*
 * Backs a dialog that adds a user interrupt or edits a configured one, holding its group, type,
 * program and per-type parameters. In add mode, choosing a group fills in the free types, and
 * choosing a type creates a fresh entry whose comma-separated Value LoadInterrupt parses into the
 * parameter fields. In configure mode the group and type are fixed and the entry is loaded once in
 * the constructor. Edits go through SetValue, which marks the dialog dirty and re-enables Apply.
 * Apply validates, writes the fields back into Value and the edge into the embedded I/O latch,
 * stores the entry in the shared interrupt list and commits, while OK runs Apply only when
 * something is pending.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.UserInterrupt
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using RA.CCW.BridgedObjects;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800.Globalization;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// View model of the add / configure interrupt dialog: type, ID, program and the parameters of the type.
    /// The rules are those of the older ConfigureInterruptForm.
    /// </summary>
    public class ConfigureInterruptViewModel : CCWViewModelBase
    {
        /// <summary>
        /// Upper bound of the set point accepted by Validate; together with the five-digit pattern
        /// it limits set points to 0..65535.
        /// </summary>
        private const int MaxSetPoint = 65535;
        private readonly UserInterruptObjects objects;
        /// <summary>
        /// The entry the dialog edits. In configure mode it comes from CopyTo(null) of the stored
        /// entry, and the stored entry is only touched in Apply through CopyTo(entry).
        /// </summary>
        private BridgedInterruptData.InterruptEntry instanceOfInterrupt;
        private InterruptGroupItem selectedGroup;
        private BridgedInterruptData.InterruptType selectedInterruptType;
        private BridgedInterruptData.PouEntry selectedProgram;
        private List<BridgedInterruptData.InterruptType> interruptTypes = new List<BridgedInterruptData.InterruptType>();
        private List<BridgedInterruptData.PouEntry> programs = new List<BridgedInterruptData.PouEntry>();
        private bool autoStart;
        /// <summary>
        /// The parameter fields are filled from the entry's Value by LoadInterrupt and joined back
        /// into it by SaveInterrupt, in the order of the type's Fields.
        /// </summary>
        private int selectedEmbeddedInput;
        /// <summary>
        /// Kept as text so Validate can reject input that is not a number before parsing it.
        /// </summary>
        private string setPoint = "0";
        private bool risingEdge = true;
        private bool maskMV;
        private bool maskMH;
        private bool maskMN;
        private bool maskML;
        /// <summary>
        /// While true, the SelectedGroup and SelectedInterruptType setters ignore changes; it also
        /// becomes true after the first successful Apply, which locks the type of the saved
        /// interrupt.
        /// </summary>
        private bool isConfiguring;
        /// <summary>
        /// Set by SetValue on any real change and cleared after a save; in configure mode Apply and
        /// OK only save when it is set.
        /// </summary>
        private bool isDirty;
        private string errorMessage;
        private bool isClosed;

        /// <summary>
        /// Add mode: a new interrupt.
        /// </summary>
        public ConfigureInterruptViewModel(UserInterruptObjects objects)
            : this(objects, -1)
        {
        }

        /// <summary>
        /// Configure mode for <paramref name="interruptInstance"/> (add mode when it is not configured).
        /// </summary>
        public ConfigureInterruptViewModel(UserInterruptObjects objects, int interruptInstance)
        {
            this.objects = objects;
            // The add-mode constructor passes -1; a null result from the lookup puts the dialog in
            // add mode.
            BridgedInterruptData.InterruptEntry existing = objects.GetSpecificEntryInstance(interruptInstance);
            isConfiguring = existing != null;
            // One display name per embedded input, formatted with two digits: for a count of 3
            // this gives IO_EM_DI_00, IO_EM_DI_01 and IO_EM_DI_02, indexed by
            // SelectedEmbeddedInput.
            EmbeddedInputs = Enumerable.Range(0, SuperTDB.Instance.NumEII).Select(i => string.Format(CultureInfo.InvariantCulture, "IO_EM_DI_{0:00}", i)).ToList();
            // In add mode a group is listed only while fewer entries are configured for it than it
            // has types, so a group with every type used is hidden; configure mode lists all
            // groups.
            Groups = objects.InterruptGroups
                .Where(g => isConfiguring || objects.GetSpecificTypeEntryList(g).Count != objects.GetSpecificTypelist(g).Count)
                .Select(g => new InterruptGroupItem(g, GetGroupFullName(g)))
                .ToList();

            // Fields are set directly here because the setters return early once isConfiguring is
            // true. UpdatePrograms must run before LoadInterrupt, which picks the selected program
            // out of the program list.
            if (isConfiguring)
            {
                BridgedInterruptData.InterruptType type = objects.InterruptTypeOf(existing);
                selectedGroup = Groups.FirstOrDefault(g => g.Group == type.GetGroup());
                interruptTypes = objects.GetSpecificTypelist(type.GetGroup());
                selectedInterruptType = type;
                instanceOfInterrupt = existing.CopyTo(null);
                UpdatePrograms();
                LoadInterrupt(instanceOfInterrupt);
            }
            else if (Groups.Count > 0)
            {
                // Assigning through the property runs the setter chain, which fills the free
                // types, selects the first one and creates its new entry.
                SelectedGroup = Groups[0];
            }

            // The dialog starts clean whatever the selections above did, so in configure mode
            // Apply starts disabled.
            isDirty = false;
            OkCommand = new RelayCommand(ExecuteOk);
            // ApplyCommand is still null while the setters run during construction, which is why
            // SetValue raises its CanExecuteChanged only when it exists.
            ApplyCommand = new RelayCommand(() => ExecuteApply(), () => IsApplyEnabled);
        }

        /// <summary>
        /// Raised after an Apply saved the interrupt.
        /// </summary>
        public event EventHandler<InterruptEventArgs> InterruptListUpdated;

        public List<InterruptGroupItem> Groups { get; private set; }

        public RelayCommand OkCommand { get; private set; }

        public RelayCommand ApplyCommand { get; private set; }

        /// <summary>
        /// The message of the last failed OK or Apply (null when none); the dialog shows it.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            private set { SetProperty(ref errorMessage, value); }
        }

        /// <summary>
        /// True once OK succeeded: the dialog closes.
        /// </summary>
        public bool IsClosed
        {
            get { return isClosed; }
            private set { SetProperty(ref isClosed, value); }
        }

        public bool IsUfr
        {
            get { return GroupName == BridgedInterruptData.INTERRUPT_GROUP_UFR; }
        }

        public bool IsEii
        {
            get { return GroupName == BridgedInterruptData.INTERRUPT_GROUP_EII; }
        }

        public bool IsHsc
        {
            get { return GroupName == BridgedInterruptData.INTERRUPT_GROUP_HSC; }
        }

        public bool IsSti
        {
            get { return GroupName == BridgedInterruptData.INTERRUPT_GROUP_STI; }
        }

        public bool IsUpm
        {
            get { return GroupName == BridgedInterruptData.INTERRUPT_GROUP_UPMUI; }
        }

        /// <summary>
        /// The caption of the error messages.
        /// </summary>
        public string ErrorCaption
        {
            get { return PresentationAndUIRes.ConnectedComponentsCaption; }
        }

        public bool IsConfiguring
        {
            get { return isConfiguring; }
            private set { SetProperty(ref isConfiguring, value); }
        }

        public bool IsAdding
        {
            get { return !isConfiguring; }
        }

        public InterruptGroupItem SelectedGroup
        {
            get
            {
                return selectedGroup;
            }

            set
            {
                // SetProperty returns false when the value did not change, so reselecting the same
                // group keeps the current type and entry.
                if (isConfiguring || !SetProperty(ref selectedGroup, value))
                {
                    return;
                }

                // Only types whose Number is not already used as an InterruptInstance are offered:
                // with types 1, 2 and 3 and an interrupt on instance 2, the list holds 1 and 3.
                InterruptTypes = value == null
                    ? new List<BridgedInterruptData.InterruptType>()
                    : objects.GetSpecificTypelist(value.Group).Where(t => !objects.InterruptList.Exists(e => e.InterruptInstance == t.Number)).ToList();
                SelectedInterruptType = InterruptTypes.FirstOrDefault();
                // An empty property name refreshes every binding, since the group decides which
                // parameter panels and which title are shown.
                OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Group of the interrupt (UFR, EII, HSC, STI, UPMUI); decides which parameters are shown.
        /// </summary>
        public string GroupName
        {
            get { return selectedGroup == null ? string.Empty : selectedGroup.Group; }
        }

        public List<BridgedInterruptData.InterruptType> InterruptTypes
        {
            get { return interruptTypes; }
            private set { SetProperty(ref interruptTypes, value); }
        }

        public BridgedInterruptData.InterruptType SelectedInterruptType
        {
            get
            {
                return selectedInterruptType;
            }

            set
            {
                // A null type, as when the group has no free types, leaves the previous entry in
                // place.
                if (isConfiguring || !SetProperty(ref selectedInterruptType, value) || value == null)
                {
                    return;
                }

                // Each type change starts a new entry whose instance is the type's Number, then
                // reloads programs and parameters for it, so earlier parameter edits are dropped.
                instanceOfInterrupt = new BridgedInterruptData.InterruptEntry { InterruptInstance = value.Number, InterruptType = value.Name };
                instanceOfInterrupt.AssignedPou = objects.PouNameAssignedTo(instanceOfInterrupt);
                UpdatePrograms();
                LoadInterrupt(instanceOfInterrupt);
                OnPropertyChanged(nameof(Description));
            }
        }

        public string Description
        {
            get { return selectedInterruptType == null ? string.Empty : selectedInterruptType.Name; }
        }

        public string Title
        {
            get
            {
                string group = selectedGroup == null ? string.Empty : selectedGroup.FullName;
                // Configure mode shows the caption, group and type name, for example "caption
                // group - type"; add mode formats only the group into its caption.
                return isConfiguring
                    ? PresentationAndUIRes.InterruptConfigureCaption + " " + group + " - " + Description
                    : string.Format(CultureInfo.CurrentCulture, PresentationAndUIRes.InterruptConfigureAddCaption, group);
            }
        }

        public List<BridgedInterruptData.PouEntry> Programs
        {
            get { return programs; }
            private set { SetProperty(ref programs, value); }
        }

        public BridgedInterruptData.PouEntry SelectedProgram
        {
            get { return selectedProgram; }
            set { SetValue(ref selectedProgram, value, nameof(SelectedProgram)); }
        }

        public bool AutoStart { get { return autoStart; } set { SetValue(ref autoStart, value, nameof(AutoStart)); } }

        public List<string> EmbeddedInputs { get; private set; }

        /// <summary>
        /// Index of the embedded input of an EII interrupt.
        /// </summary>
        public int SelectedEmbeddedInput
        {
            get { return selectedEmbeddedInput; }
            set
            {
                // Changing the input reloads the edge from that input's latch, so an unsaved edge
                // choice for the previous input is discarded.
                SetValue(ref selectedEmbeddedInput, value, nameof(SelectedEmbeddedInput));
                LoadEdge();
            }
        }

        /// <summary>
        /// True when the selected embedded input has an edge to set (the input latch of the embedded I/O).
        /// </summary>
        public bool IsEdgeTriggerSupported
        {
            get { return InputLatchOf(selectedEmbeddedInput) != null; }
        }

        /// <summary>
        /// The edge the EII interrupt reacts to: true the rising, false the falling edge of its input.
        /// </summary>
        public bool RisingEdge { get { return risingEdge; } set { SetValue(ref risingEdge, value, nameof(RisingEdge)); } }

        /// <summary>
        /// Set point of an STI interrupt, in ms.
        /// </summary>
        public string SetPoint { get { return setPoint; } set { SetValue(ref setPoint, value, nameof(SetPoint)); } }

        public bool MaskMV { get { return maskMV; } set { SetValue(ref maskMV, value, nameof(MaskMV)); } }

        public bool MaskMH { get { return maskMH; } set { SetValue(ref maskMH, value, nameof(MaskMH)); } }

        public bool MaskMN { get { return maskMN; } set { SetValue(ref maskMN, value, nameof(MaskMN)); } }

        public bool MaskML { get { return maskML; } set { SetValue(ref maskML, value, nameof(MaskML)); } }

        /// <summary>
        /// In configure mode Apply is offered only when something was changed.
        /// </summary>
        public bool IsApplyEnabled
        {
            get { return !isConfiguring || isDirty; }
        }

        /// <summary>
        /// Validates and saves the interrupt. Returns null when saved, else the message of the first rule broken.
        /// </summary>
        public string Apply()
        {
            // With no entry to save, as in add mode when no type is free, nothing is done and OK
            // can still close the dialog.
            if (instanceOfInterrupt == null)
            {
                return null;
            }

            // The chosen program is copied into the entry before Validate, which rejects a
            // PouNumber of 0, meaning no program chosen.
            instanceOfInterrupt.PouNumber = selectedProgram == null ? 0L : selectedProgram.PouNumber;
            instanceOfInterrupt.AssignedPou = selectedProgram == null ? string.Empty : selectedProgram.Name;
            string error = Validate();
            if (error != null)
            {
                return error;
            }

            // Saving happens only after validation passes, so a rejected Apply leaves both the
            // entry's Value and the input latch unchanged.
            SaveInterrupt(instanceOfInterrupt);
            SaveEdge();
            // An existing stored entry is overwritten and the project cleaned only when it differs
            // from the edited one; a new interrupt is added as a copy, so later edits in the
            // dialog do not reach the list until the next Apply.
            BridgedInterruptData.InterruptEntry entry = objects.GetSpecificEntryInstance(instanceOfInterrupt.InterruptInstance);
            if (entry != null)
            {
                if (!entry.Equals(instanceOfInterrupt))
                {
                    CCWShellUtilities.Instance.CleanMicro800Project(false);
                    instanceOfInterrupt.CopyTo(entry);
                }
            }
            else
            {
                objects.InterruptList.Add(instanceOfInterrupt.CopyTo(null));
                CCWShellUtilities.Instance.CleanMicro800Project(false);
            }

            // After a save the dialog switches to configure mode for the saved interrupt and
            // becomes clean, and the title, add flag and Apply state are refreshed.
            objects.Commit();
            IsConfiguring = true;
            isDirty = false;
            OnPropertyChanged(nameof(IsAdding));
            OnPropertyChanged(nameof(IsApplyEnabled));
            OnPropertyChanged(nameof(Title));
            ApplyCommand.RaiseCanExecuteChanged();
            InterruptListUpdated?.Invoke(this, new InterruptEventArgs(instanceOfInterrupt.InterruptInstance));
            return null;
        }

        /// <summary>
        /// OK: saves what is pending. Returns null when the dialog may close, else the message to show.
        /// </summary>
        public string Ok()
        {
            // In configure mode with nothing changed, OK closes without saving.
            return IsApplyEnabled ? Apply() : null;
        }

        private void ExecuteOk()
        {
            // Clearing first makes a repeated identical message raise a change again, because
            // SetProperty only notifies on a new value.
            ErrorMessage = null;
            ErrorMessage = Ok();
            IsClosed = ErrorMessage == null;
        }

        private void ExecuteApply()
        {
            ErrorMessage = null;
            ErrorMessage = Apply();
        }

        /// <summary>
        /// Rules are checked in order and the first failure is returned: type already used (add
        /// mode only), no program, program used by another interrupt, embedded input already taken,
        /// and set point out of range.
        /// </summary>
        private string Validate()
        {
            BridgedInterruptData.InterruptType type = objects.InterruptTypeOf(instanceOfInterrupt);
            if (!isConfiguring && objects.IsInterruptUsed(type))
            {
                return PresentationAndUIRes.InterruptDuplicateInterruptMessage;
            }

            if (instanceOfInterrupt.PouNumber == 0L)
            {
                return string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.UserInterruptInvalidMessage, instanceOfInterrupt.InterruptType);
            }

            if (objects.IsPOUUsed(instanceOfInterrupt.InterruptInstance, instanceOfInterrupt.PouNumber))
            {
                return PresentationAndUIRes.InterruptDuplicateProgramMessage;
            }

            if (type != null && type.GetGroup() == BridgedInterruptData.INTERRUPT_GROUP_EII)
            {
                // Other entries of the group store the input index at the position of the IS field
                // in their Value. With IS at index 1, a Value of "False,2" and input 2 selected,
                // the message names IO_EM_DI_02; the entry being edited is skipped.
                int position = type.Fields.FindIndex(f => f.Name == "IS");
                foreach (BridgedInterruptData.InterruptEntry other in objects.GetSpecificTypeEntryList(type.GetGroup()))
                {
                    string[] values = (other.Value ?? string.Empty).Split(',');
                    if (other.InterruptInstance != instanceOfInterrupt.InterruptInstance && position >= 0 && position < values.Length
                        && values[position] == selectedEmbeddedInput.ToString(CultureInfo.InvariantCulture))
                    {
                        string input = selectedEmbeddedInput < EmbeddedInputs.Count ? EmbeddedInputs[selectedEmbeddedInput] : values[position];
                        return string.Format(CultureInfo.CurrentCulture, PresentationAndUIRes.InterruptInputSelectUsedMessage, input);
                    }
                }
            }

            if (type != null && type.GetGroup() == BridgedInterruptData.INTERRUPT_GROUP_STI)
            {
                int value;
                // The pattern allows one to five digits only, so an empty value, a sign or
                // "100000" fails; "99999" passes the pattern but fails the bound of 65535.
                if (!Regex.IsMatch(setPoint ?? string.Empty, "^[0-9]{1,5}$") || !int.TryParse(setPoint, out value) || value > MaxSetPoint)
                {
                    return PresentationAndUIRes.InterruptInvalidSetPointRangeMessage;
                }
            }

            return null;
        }

        private void SaveInterrupt(BridgedInterruptData.InterruptEntry entry)
        {
            BridgedInterruptData.InterruptType type = objects.InterruptTypeOf(entry);
            if (type == null || type.Fields.Count == 0)
            {
                // A type with no fields is stored with the Value "False".
                entry.Value = "False";
                return;
            }

            // Fields are written in the type's field order as text: with fields AS, IS, autoStart
            // true and input 3, the Value is "True,3".
            entry.Value = string.Join(",", type.Fields.Select(f => GetFieldValue(f.Name)));
        }

        private void LoadInterrupt(BridgedInterruptData.InterruptEntry entry)
        {
            BridgedInterruptData.InterruptType type = objects.InterruptTypeOf(entry);
            string[] texts = (entry.Value ?? string.Empty).Split(',');
            // A Value is applied only when its part count matches the type's field count;
            // otherwise, as for a new entry or "True,3" against three fields, all parameters stay
            // at the defaults set below.
            bool complete = type != null && texts.Length == type.Fields.Count;
            autoStart = false;
            selectedEmbeddedInput = 0;
            setPoint = "0";
            maskMV = maskMH = maskMN = maskML = false;
            for (int i = 0; complete && i < texts.Length; i++)
            {
                SetFieldValue(type.Fields[i].Name, texts[i]);
            }

            // Fields are assigned directly so loading does not mark the dialog dirty; the program
            // is null when the entry's PouNumber is not in the list.
            selectedProgram = programs.FirstOrDefault(p => p.PouNumber == entry.PouNumber);
            LoadEdge();
            OnPropertyChanged(string.Empty);
        }

        private static EmbeddedIOObject.InputLatch InputLatchOf(int input)
        {
            EmbeddedIOObject embeddedIO = DeviceInfo.Instance.FindObject<EmbeddedIOObject>(SuperTDBConstants.GUID_EmbeddedIO);
            return embeddedIO == null ? null : embeddedIO.InputLatches.FirstOrDefault(l => l.Input == input);
        }

        private void LoadEdge()
        {
            EmbeddedIOObject.InputLatch latch = InputLatchOf(selectedEmbeddedInput);
            // An input without a latch shows as rising, and IsEdgeTriggerSupported is refreshed
            // alongside so the edge control follows the input.
            risingEdge = latch == null || latch.RisingEdge;
            OnPropertyChanged(nameof(RisingEdge));
            OnPropertyChanged(nameof(IsEdgeTriggerSupported));
        }

        private void SaveEdge()
        {
            // The latch is written only for the EII group and only when the edge differs, and only
            // then is the changed embedded I/O object reported to DeviceInfo.
            EmbeddedIOObject.InputLatch latch = IsEii ? InputLatchOf(selectedEmbeddedInput) : null;
            if (latch != null && latch.RisingEdge != risingEdge)
            {
                latch.RisingEdge = risingEdge;
                DeviceInfo.Instance.EditedConfiguationChanged(DeviceInfo.Instance.FindObject<EmbeddedIOObject>(SuperTDBConstants.GUID_EmbeddedIO));
            }
        }

        private string GetFieldValue(string field)
        {
            switch (field)
            {
                // bool.ToString gives "True" or "False", which is what SetFieldValue parses back
                // with bool.TryParse.
                case "AS": return autoStart.ToString();
                case "IS": return selectedEmbeddedInput.ToString(CultureInfo.InvariantCulture);
                case "SP": return setPoint;
                case "MV": return maskMV.ToString();
                case "MH": return maskMH.ToString();
                case "MN": return maskMN.ToString();
                case "ML": return maskML.ToString();
                // A field name not handled here is saved as "False".
                default: return false.ToString();
            }
        }

        private void SetFieldValue(string field, string text)
        {
            bool flag;
            // Text that is not a boolean leaves flag false, and a failed int.TryParse sets the
            // input index to 0; names not handled are ignored.
            bool.TryParse(text, out flag);
            switch (field)
            {
                case "AS": autoStart = flag; break;
                case "IS": int.TryParse(text, out selectedEmbeddedInput); break;
                case "SP": setPoint = text; break;
                case "MV": maskMV = flag; break;
                case "MH": maskMH = flag; break;
                case "MN": maskMN = flag; break;
                case "ML": maskML = flag; break;
            }
        }

        private void UpdatePrograms()
        {
            objects.UpdatePrograms();
            long assigned = instanceOfInterrupt == null ? 0L : instanceOfInterrupt.PouNumber;
            // Offers programs not assigned to any interrupt, plus the one this entry has: with
            // programs 5, 6 and 7, 6 used by another interrupt and 7 by this one, the list is 5
            // and 7.
            Programs = objects.PouList
                .Where(p => !objects.InterruptList.Exists(e => e.PouNumber == p.PouNumber) || p.PouNumber == assigned)
                .ToList();
        }

        /// <summary>
        /// Used by every editable parameter property: only a real change marks the dialog dirty and
        /// re-evaluates Apply.
        /// </summary>
        private void SetValue<T>(ref T field, T value, string propertyName)
        {
            if (SetProperty(ref field, value, propertyName))
            {
                isDirty = true;
                OnPropertyChanged(nameof(IsApplyEnabled));
                ApplyCommand?.RaiseCanExecuteChanged();
            }
        }

        private static string GetGroupFullName(string group)
        {
            // The display name comes from the resource key "Interrupt" + group +
            // "FullNameCaption", for a group X the key InterruptXFullNameCaption, and falls back
            // to the group key when the resource is missing or empty.
            string name = PresentationAndUIRes.ResourceManager.GetString("Interrupt" + group + "FullNameCaption", PresentationAndUIRes.Culture);
            return string.IsNullOrEmpty(name) ? group : name;
        }
    }

    /// <summary>
    /// An interrupt group offered by the dialog: its key and its display name.
    /// </summary>
    public class InterruptGroupItem
    {
        public InterruptGroupItem(string group, string fullName)
        {
            Group = group;
            FullName = fullName;
        }

        public string Group { get; private set; }

        public string FullName { get; private set; }

        /// <summary>
        /// Lists that bind the item without a template show the display name.
        /// </summary>
        public override string ToString()
        {
            return FullName;
        }
    }
}
