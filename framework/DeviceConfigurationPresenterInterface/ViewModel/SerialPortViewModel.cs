namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The serial port page of one channel (2 = embedded serial port, 5 and up = plug-in slots): the driver and the
    /// common settings of the channel's serial port object.
    /// </summary>
    public class SerialPortViewModel : CCWViewModelBase
    {
        private SerialPortObject serialPort;

        public SerialPortViewModel(ushort instance)
        {
            Instance = instance;
        }

        /// <summary>
        /// The channel id.
        /// </summary>
        public ushort Instance { get; private set; }

        public SerialPortObject.eComDriver Driver
        {
            get { return serialPort == null ? SerialPortObject.eComDriver.Shutdown : serialPort.ComDriver; }
            set { Change(value, Driver, v => serialPort.ComDriver = v, nameof(Driver)); }
        }

        public SerialPortObject.eHardwareImplementation HardwareImplementation
        {
            get { return serialPort == null ? SerialPortObject.eHardwareImplementation.RS232NoHandshake : serialPort.HardwareImplementation; }
            set { Change(value, HardwareImplementation, v => serialPort.HardwareImplementation = v, nameof(HardwareImplementation)); }
        }

        public SerialPortObject.eControlLine ControlLine
        {
            get { return serialPort == null ? SerialPortObject.eControlLine.SERIAL_CONTROLLINE_NONE : serialPort.ControlLine; }
            set { Change(value, ControlLine, v => serialPort.ControlLine = v, nameof(ControlLine)); }
        }

        public uint BaudRate
        {
            get { return serialPort == null ? 0 : serialPort.BaudRate; }
            set { Change(value, BaudRate, v => serialPort.BaudRate = v, nameof(BaudRate)); }
        }

        public SerialPortObject.eDataBits DataBits
        {
            get { return serialPort == null ? SerialPortObject.eDataBits.Eight : serialPort.DataBits; }
            set { Change(value, DataBits, v => serialPort.DataBits = v, nameof(DataBits)); }
        }

        public SerialPortObject.eStopBits StopBits
        {
            get { return serialPort == null ? SerialPortObject.eStopBits.One : serialPort.StopBits; }
            set { Change(value, StopBits, v => serialPort.StopBits = v, nameof(StopBits)); }
        }

        /// <summary>
        /// The DF1 store-and-forward field a go-to asked for (one of the DataAndMetadataRes.DF1Driver* names), or null.
        /// </summary>
        public string NavigationTarget { get; private set; }

        /// <summary>
        /// Reads the serial port object of <paramref name="instance"/> (again, e.g. after undo/redo).
        /// </summary>
        public void SetCIPObjects(ushort instance)
        {
            Instance = instance;
            serialPort = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_SerialPort, instance) as SerialPortObject;
            OnPropertyChanged(nameof(Instance));
            OnPropertyChanged(nameof(Driver));
            OnPropertyChanged(nameof(HardwareImplementation));
            OnPropertyChanged(nameof(ControlLine));
            OnPropertyChanged(nameof(BaudRate));
            OnPropertyChanged(nameof(DataBits));
            OnPropertyChanged(nameof(StopBits));
        }

        /// <summary>
        /// Prepares the DF1 store-and-forward area for a go-to to the field <paramref name="level1"/>.
        /// </summary>
        public void NavigateToSaFcv(string level1)
        {
            NavigationTarget = level1;
            OnPropertyChanged(nameof(NavigationTarget));
        }

        public override void UpdateDataObjects()
        {
            SetCIPObjects(Instance);
        }

        private void Change<T>(T value, T current, System.Action<T> write, string propertyName)
        {
            if (serialPort == null || Equals(value, current))
            {
                return;
            }

            write(value);
            DeviceInfo.Instance.EditedConfiguationChanged(serialPort);
            OnPropertyChanged(propertyName);
        }
    }
}
