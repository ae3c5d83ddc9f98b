/*
 * Binds one communication channel's serial settings to its page. Each bound property reads one of
 * five configuration objects held in fields and writes through the shared Set helper. Set skips
 * unchanged values, refuses numbers out of range, writes the object and marks it edited on
 * DeviceInfo. SetCIPObjects fills the fields by finding each object of the channel or creating it
 * with defaults. It then refreshes every binding while writes are blocked. The getters dereference
 * those fields, so SetCIPObjects must run before the page reads any property; UpdateDataObjects
 * re-runs it for the current channel.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using ISaGRAF.Acf.Control.Imperative;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using RA.CCW.CCWShellUtilities;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The serial port page of one channel (2 = embedded serial port, 5 and up = plug-in slots): the driver, the
    /// common settings of the channel's serial port object and the settings of each driver (ASCII, DF1, Modbus RTU,
    /// DNP3), each in its own object of the channel.
    /// </summary>
    public class SerialPortViewModel : CCWViewModelBase
    {
        /// <summary>
        /// Assigned only by SetCIPObjects, one object per driver plus the port's common settings;
        /// each property below reads and writes exactly one of them and passes that one to Set as
        /// the object to mark edited.
        /// </summary>
        private SerialPortObject serialPort;
        private ASCIIComDriverObject ascii;
        private DF1ComDriverObject df1;
        private ModbusSerialLinkObject modbus;
        private DNP3SerialLinkObject dnp3;
        /// <summary>
        /// True only while SetCIPObjects raises its all-properties notification; Set takes no write
        /// while it is set.
        /// </summary>
        private bool refreshing;

        public SerialPortViewModel(ushort instance)
        {
            // Only the channel id and the commands are set here; the five objects stay null until
            // SetCIPObjects.
            Instance = instance;
            ShowDiagnoseCommand = new RelayCommand(ShowDiagnose);
            SelectStoreAndForwardVariableCommand = new RelayCommand(SelectStoreAndForwardVariable);
        }

        /// <summary>
        /// The channel id.
        /// </summary>
        public ushort Instance { get; private set; }

        /// <summary>
        /// The embedded serial port shares its connector with the remote LCD, which the page points to.
        /// </summary>
        public bool IsEmbeddedPort
        {
            // ShowDiagnose uses the same test to choose the port type and index.
            get { return Instance == PPICDConstants.COMMSChannelID_EMBD_SERIAL_1; }
        }

        /// <summary>
        /// Firmware after major revision 1 chooses DF1 mode, media and control line in lists; older firmware shows
        /// them as text.
        /// </summary>
        public bool IsDF1GenTwo
        {
            // A controller whose major revision is 2 gets the list form; one with revision 1 gets
            // the text form.
            get { return DeviceInfo.Instance.Controller.FWOSRevision.MajorRev > 1; }
        }

        /// <summary>
        /// Asks the host to show the diagnose window for this port and its driver.
        /// </summary>
        public ICommand ShowDiagnoseCommand { get; private set; }

        /// <summary>
        /// Lets the user pick the store-and-forward variable in the IDE's variable selector.
        /// </summary>
        public ICommand SelectStoreAndForwardVariableCommand { get; private set; }

        /// <summary>
        /// Enum settings are not primitive types, so Set applies no range test to them; it only
        /// compares with the current value before writing.
        /// </summary>
        public SerialPortObject.eComDriver Driver { get { return serialPort.ComDriver; } set { Set(value, v => serialPort.ComDriver = v, serialPort); } }

        public SerialPortObject.eHardwareImplementation HardwareImplementation { get { return serialPort.HardwareImplementation; } set { Set(value, v => serialPort.HardwareImplementation = v, serialPort); } }

        public SerialPortObject.eControlLine ControlLine { get { return serialPort.ControlLine; } set { Set(value, v => serialPort.ControlLine = v, serialPort); } }

        public uint BaudRate { get { return serialPort.BaudRate; } set { Set(value, v => serialPort.BaudRate = v, serialPort); } }

        /// <summary>
        /// Parity has no explicit limits, so Set's default 0 to long.MaxValue applies: -1 is
        /// refused and the page shows the kept value again.
        /// </summary>
        public int Parity { get { return serialPort.Parity; } set { Set(value, v => serialPort.Parity = v, serialPort); } }

        public SerialPortObject.eDataBits DataBits { get { return serialPort.DataBits; } set { Set(value, v => serialPort.DataBits = v, serialPort); } }

        public SerialPortObject.eStopBits StopBits { get { return serialPort.StopBits; } set { Set(value, v => serialPort.StopBits = v, serialPort); } }

        public ASCIIComDriverObject.eDeletionMode DeletionMode { get { return ascii.DeletionMode; } set { Set(value, v => ascii.DeletionMode = v, ascii); } }

        public int AsciiControlLine { get { return ascii.ControlLine; } set { Set(value, v => ascii.ControlLine = v, ascii); } }

        public bool XOnXOff { get { return ascii.XOnXOff; } set { Set(value, v => ascii.XOnXOff = v, ascii); } }

        public bool EchoMode { get { return ascii.EchoMode; } set { Set(value, v => ascii.EchoMode = v, ascii); } }

        /// <summary>
        /// A byte can't leave Set's default range, so the append and termination characters are
        /// only checked for a change.
        /// </summary>
        public byte AppendChar1 { get { return ascii.AppendChar1; } set { Set(value, v => ascii.AppendChar1 = v, ascii); } }

        public byte AppendChar2 { get { return ascii.AppendChar2; } set { Set(value, v => ascii.AppendChar2 = v, ascii); } }

        public byte TermChar1 { get { return ascii.TermChar1; } set { Set(value, v => ascii.TermChar1 = v, ascii); } }

        public byte TermChar2 { get { return ascii.TermChar2; } set { Set(value, v => ascii.TermChar2 = v, ascii); } }

        public ushort AsciiRTSSendDelay { get { return ascii.RTSSendDelay; } set { Set(value, v => ascii.RTSSendDelay = v, ascii); } }

        public ushort AsciiRTSOffDelay { get { return ascii.RTSOffDelay; } set { Set(value, v => ascii.RTSOffDelay = v, ascii); } }

        public DF1ComDriverObject.eDF1Mode DF1Mode { get { return df1.DF1Mode; } set { Set(value, v => df1.DF1Mode = v, df1); } }

        /// <summary>
        /// The DF1 media as the position in the page's list (0 RS232, 1 RS485).
        /// </summary>
        public int DF1Media { get { return (int)df1.HardwareImplementation; } set { Set(value, v => df1.HardwareImplementation = (DF1ComDriverObject.eDF1HardwareImplementation)Math.Max(0, v), df1); } }

        /// <summary>
        /// The DF1 station address, 0 to 254.
        /// </summary>
        public int StationAddress { get { return df1.StationAddress; } set { Set(value, v => df1.StationAddress = (ushort)v, df1, 254); } }

        /// <summary>
        /// Like Parity, a negative error detection, embedded responses or polling mode value is
        /// refused by the default minimum of 0.
        /// </summary>
        public int ErrorDetection { get { return df1.ErrorDetection; } set { Set(value, v => df1.ErrorDetection = v, df1); } }

        public int EmbeddedResponses { get { return df1.EmbeddedResponses; } set { Set(value, v => df1.EmbeddedResponses = v, df1); } }

        public int PollingMode { get { return df1.PollingMode; } set { Set(value, v => df1.PollingMode = v, df1); } }

        public bool EOTSuppression { get { return df1.EOTSuppression; } set { Set(value, v => df1.EOTSuppression = v, df1); } }

        public bool DuplicatePacketDetection { get { return df1.DuplicatePacketDetection; } set { Set(value, v => df1.DuplicatePacketDetection = v, df1); } }

        public ushort AckTimeout { get { return df1.AckTimeout; } set { Set(value, v => df1.AckTimeout = v, df1); } }

        public ushort ENQRetries { get { return df1.ENQRetries; } set { Set(value, v => df1.ENQRetries = v, df1); } }

        public ushort ReplyMessageTimeout { get { return df1.ReplyMessageTimeout; } set { Set(value, v => df1.ReplyMessageTimeout = v, df1); } }

        public ushort NAKRetries { get { return df1.NAKRetries; } set { Set(value, v => df1.NAKRetries = v, df1); } }

        public ushort TransmitRetries { get { return df1.TransmitRetries; } set { Set(value, v => df1.TransmitRetries = v, df1); } }

        public ushort PollTimeout { get { return df1.PollTimeout; } set { Set(value, v => df1.PollTimeout = v, df1); } }

        public ushort DF1MessageRetries { get { return df1.MessageRetries; } set { Set(value, v => df1.MessageRetries = v, df1); } }

        public ushort DF1PreTransmitDelay { get { return df1.PreTransmitDelay; } set { Set(value, v => df1.PreTransmitDelay = v, df1); } }

        public ushort DCDWaitDelay { get { return df1.DCDWaitDelay; } set { Set(value, v => df1.DCDWaitDelay = v, df1); } }

        public ushort DF1RTSOffDelay { get { return df1.RTSOffDelay; } set { Set(value, v => df1.RTSOffDelay = v, df1); } }

        public ushort DF1RTSSendDelay { get { return df1.RTSSendDelay; } set { Set(value, v => df1.RTSSendDelay = v, df1); } }

        /// <summary>
        /// The polled station addresses (0 to 254).
        /// </summary>
        public ushort NormalHigh { get { return df1.NormalHigh; } set { Set(value, v => df1.NormalHigh = v, df1, 254); } }

        /// <summary>
        /// Same 0 to 254 limit as NormalHigh; the two bounds are checked separately, not against
        /// each other.
        /// </summary>
        public ushort NormalLow { get { return df1.NormalLow; } set { Set(value, v => df1.NormalLow = v, df1, 254); } }

        /// <summary>
        /// The group size may reach 255, one more than a station address.
        /// </summary>
        public ushort NormalPollGroupSize { get { return df1.NormalPollGroupSize; } set { Set(value, v => df1.NormalPollGroupSize = v, df1, 255); } }

        public ushort PriorityHigh { get { return df1.PriorityHigh; } set { Set(value, v => df1.PriorityHigh = v, df1, 254); } }

        public ushort PriorityLow { get { return df1.PriorityLow; } set { Set(value, v => df1.PriorityLow = v, df1, 254); } }

        public bool StoreAndForward { get { return df1.StoreAndForward; } set { Set(value, v => df1.StoreAndForward = v, df1); } }

        public int StoreAndForwardType { get { return df1.StoreAndForwardType; } set { Set(value, v => df1.StoreAndForwardType = v, df1); } }

        /// <summary>
        /// A null from the page becomes an empty string, so a cleared field compares against and
        /// stores "".
        /// </summary>
        public string StoreAndForwardVariable { get { return df1.StoreAndForwardVariable; } set { Set(value ?? string.Empty, v => df1.StoreAndForwardVariable = v, df1); } }

        public ModbusSerialLinkObject.eModbusRole ModbusRole { get { return modbus.Role; } set { Set(value, v => modbus.Role = v, modbus); } }

        public ModbusSerialLinkObject.eMedia ModbusMedia { get { return modbus.Media; } set { Set(value, v => modbus.Media = v, modbus); } }

        /// <summary>
        /// The Modbus unit address, 1 to 247.
        /// </summary>
        public byte UnitAddress { get { return modbus.UnitAddress; } set { Set(value, v => modbus.UnitAddress = v, modbus, 247, 1); } }

        /// <summary>
        /// The Modbus timers and delays have no explicit limits; their ushort type and Set's
        /// minimum of 0 bound them.
        /// </summary>
        public ushort ResponseTimer { get { return modbus.ResponseTimer; } set { Set(value, v => modbus.ResponseTimer = v, modbus); } }

        public ushort BroadcastPause { get { return modbus.BroadcastPause; } set { Set(value, v => modbus.BroadcastPause = v, modbus); } }

        public ushort InterCharTimeout { get { return modbus.InterCharTimeout; } set { Set(value, v => modbus.InterCharTimeout = v, modbus); } }

        public ushort RTSPreDelay { get { return modbus.RTSPreDelay; } set { Set(value, v => modbus.RTSPreDelay = v, modbus); } }

        public ushort RTSPostDelay { get { return modbus.RTSPostDelay; } set { Set(value, v => modbus.RTSPostDelay = v, modbus); } }

        /// <summary>
        /// The DNP3 node address of the slave, 0 to 65519.
        /// </summary>
        public ushort NodeAddress { get { return dnp3.NodeAddress; } set { Set(value, v => dnp3.NodeAddress = v, dnp3, 65519); } }

        public bool MasterAddressValidation { get { return dnp3.MasterAddressValidation; } set { Set(value, v => dnp3.MasterAddressValidation = v, dnp3); } }

        public bool SelfAddress { get { return dnp3.SelfAddress; } set { Set(value, v => dnp3.SelfAddress = v, dnp3); } }

        /// <summary>
        /// Each of the five properties maps one fixed position, 0 to 4, of MasterNodes and is
        /// capped at 65519 like NodeAddress. Set reads the current value back through the same
        /// property.
        /// </summary>
        public ushort MasterNode0 { get { return dnp3.MasterNodes[0]; } set { Set(value, v => dnp3.MasterNodes[0] = v, dnp3, 65519); } }

        public ushort MasterNode1 { get { return dnp3.MasterNodes[1]; } set { Set(value, v => dnp3.MasterNodes[1] = v, dnp3, 65519); } }

        public ushort MasterNode2 { get { return dnp3.MasterNodes[2]; } set { Set(value, v => dnp3.MasterNodes[2] = v, dnp3, 65519); } }

        public ushort MasterNode3 { get { return dnp3.MasterNodes[3]; } set { Set(value, v => dnp3.MasterNodes[3] = v, dnp3, 65519); } }

        public ushort MasterNode4 { get { return dnp3.MasterNodes[4]; } set { Set(value, v => dnp3.MasterNodes[4] = v, dnp3, 65519); } }

        public ushort ConfirmationTimeout { get { return dnp3.ConfirmationTimeout; } set { Set(value, v => dnp3.ConfirmationTimeout = v, dnp3); } }

        public bool RequestLLConfirmation { get { return dnp3.RequestLLConfirmation; } set { Set(value, v => dnp3.RequestLLConfirmation = v, dnp3); } }

        public bool SendLLConfirmation { get { return dnp3.SendLLConfirmation; } set { Set(value, v => dnp3.SendLLConfirmation = v, dnp3); } }

        public ushort DNP3MessageRetries { get { return dnp3.MessageRetries; } set { Set(value, v => dnp3.MessageRetries = v, dnp3); } }

        public ushort DNP3RTSOffDelay { get { return dnp3.RTSOffDelay; } set { Set(value, v => dnp3.RTSOffDelay = v, dnp3); } }

        public ushort MaxRandomDelay { get { return dnp3.MaxRandomDelay; } set { Set(value, v => dnp3.MaxRandomDelay = v, dnp3); } }

        public ushort DNP3PreTransmitDelay { get { return dnp3.PreTransmitDelay; } set { Set(value, v => dnp3.PreTransmitDelay = v, dnp3); } }

        public ushort DNP3RTSSendDelay { get { return dnp3.RTSSendDelay; } set { Set(value, v => dnp3.RTSSendDelay = v, dnp3); } }

        /// <summary>
        /// The DF1 store-and-forward field a go-to asked for (one of the DataAndMetadataRes.DF1Driver* names), or null.
        /// </summary>
        public string NavigationTarget { get; private set; }

        /// <summary>
        /// Reads the objects of <paramref name="instance"/> (again, e.g. after undo/redo); a channel that has none of
        /// them gets them with their defaults.
        /// </summary>
        public void SetCIPObjects(ushort instance)
        {
            // Set first because Find looks objects up by Instance, not by the parameter.
            Instance = instance;
            // Each Find returns the channel's existing object or creates one with the lambda and
            // adds it to the configuration. A later call for the same channel then finds it.
            serialPort = Find(SuperTDBConstants.GUID_SerialPort, () => new SerialPortObject(instance));
            ascii = Find(SuperTDBConstants.GUID_ASCIIComDriver, () => new ASCIIComDriverObject(instance));
            df1 = Find(SuperTDBConstants.GUID_DF1ComDriver, () => new DF1ComDriverObject(instance));
            modbus = Find(SuperTDBConstants.GUID_ModbusSerialLink, () => new ModbusSerialLinkObject(instance));
            dnp3 = Find(SuperTDBConstants.GUID_DNP3SerialLink, () => new DNP3SerialLinkObject(instance));

            // While the page re-reads the values, what its handlers write back (the defaults of the DF1 lists they
            // rebuild) is not taken: the page shows the reloaded configuration.
            refreshing = true;
            try
            {
                // An empty name makes the page re-read every property, including the ones of the
                // drivers not in use.
                OnPropertyChanged(string.Empty);
            }
            finally
            {
                // Reset in finally so that a handler that throws doesn't leave Set refusing every
                // later edit.
                refreshing = false;
            }
        }

        /// <summary>
        /// A go-to to the DF1 store-and-forward field <paramref name="level1"/>; the page then moves the focus to it.
        /// </summary>
        public void NavigateToSaFcv(string level1)
        {
            // The change is raised each time, so asking for the same field twice still moves the
            // focus again.
            NavigationTarget = level1;
            OnPropertyChanged(nameof(NavigationTarget));
        }

        public override void UpdateDataObjects()
        {
            // Re-reads for the channel already shown, so objects replaced in the configuration are
            // picked up.
            SetCIPObjects(Instance);
        }

        private T Find<T>(Guid classGuid, Func<T> create) where T : CIPObject
        {
            // The 'as' cast gives null both when nothing is found and when the found object isn't
            // a T; either way a new T is created.
            var found = DeviceInfo.Instance.FindObject(classGuid, Instance) as T;
            if (found == null)
            {
                found = create();
                // Added so the configuration holds the defaults and later lookups of this channel
                // return this same object.
                DeviceInfo.Instance.AddObject(found);
            }

            return found;
        }

        private void ShowDiagnose()
        {
            // The embedded port is diagnosed as Port1 with index 0. A plug-in channel is Port0
            // with its id minus the first slot channel id, so the first slot gives 0 and the next
            // gives 1.
            bool embedded = IsEmbeddedPort;
            CommonDiagnoseFunction.SetCommPortType(embedded ? DiagnosePortType.Port1 : DiagnosePortType.Port0,
                (ushort)(embedded ? 0 : Instance - PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN));
            // Only Modbus RTU and DNP3 have their own diagnose driver types; any other driver is
            // diagnosed as CIP serial.
            CommonDiagnoseFunction.DriverType = Driver == SerialPortObject.eComDriver.ModbusRTU ? DiagnoseDriverType.ModbusRTU
                : Driver == SerialPortObject.eComDriver.DNP3Serial ? DiagnoseDriverType.DNP3Serial : DiagnoseDriverType.CIPSerial;
            // The window itself is opened by whoever handles this published message, using the
            // port and driver set just above.
            CCWSingleton.Instance.GetCCWBridgeManager().Publish(CCWBridgeManagerConstants.ShowDiagnoseWindow);
        }

        private void SelectStoreAndForwardVariable()
        {
            // Null when the host offers no variable selector service; then no dialog is shown.
            var selector = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(IWbVariableSelectorManager)) as IWbVariableSelectorManager;
            var resource = Micro800Utility.GetMicro800Resource();
            // The dialog opens only when both the selector and the resource exist. It lists global
            // variables, and its result is used only if it is an IAcfVariableAccess.
            var access = selector == null || resource == null ? null : selector.ShowSelectionDialog(resource, null, false, WbVisibleGridType.Global) as IAcfVariableAccess;
            if (access != null && access.Variable != null)
            {
                // Assigned through the property, so Set compares, writes to the DF1 object and
                // marks it edited as if the name were typed.
                StoreAndForwardVariable = access.Variable.Name;
            }
        }

        /// <summary>
        /// Writes a changed value to <paramref name="changed"/>; a number outside <paramref name="min"/> ..
        /// <paramref name="max"/> is refused (the page shows the kept value again).
        /// </summary>
        private void Set<T>(T value, Action<T> write, CIPObject changed, long max = long.MaxValue, long min = 0, [CallerMemberName] string propertyName = null)
        {
            // The current value is read back by reflection from the calling property, named by
            // CallerMemberName. So Set works only when called from a property setter of this
            // class, or with an explicit property name.
            object current = GetType().GetProperty(propertyName).GetValue(this, null);
            // Integer types, bytes and bools count as numbers; enums and strings are not primitive
            // and skip the range test. A bool converts to 0 or 1, which every range here allows.
            bool number = value is IConvertible && typeof(T).IsPrimitive;
            // For UnitAddress (max 247, min 1), a 0 or a 248 is refused and 12 is written. For
            // NodeAddress, 65520 is refused. A value equal to the current one writes nothing and
            // marks nothing edited.
            if (!refreshing && !Equals(current, value) && (!number || (Convert.ToInt64(value) >= min && Convert.ToInt64(value) <= max)))
            {
                write(value);
                DeviceInfo.Instance.EditedConfiguationChanged(changed);
            }

            // Raised even when the write was refused or skipped, so the page re-reads and shows
            // the kept value: a StationAddress of 300 reverts to the stored address.
            OnPropertyChanged(propertyName);
        }
    }
}
