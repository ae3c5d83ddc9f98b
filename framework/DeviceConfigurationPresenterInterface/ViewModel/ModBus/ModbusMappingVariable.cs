namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ModBus
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the Modbus mapping page: a mapped variable, its address and the addresses it takes.
    /// A typed address goes through the page's view model, which checks it before it lands in the map.
    /// </summary>
    public class ModbusMappingVariable : CCWViewModelBase
    {
        private readonly ModBusMappingViewModel owner;

        public ModbusMappingVariable(ModbusServerMapping mapping, ModBusMappingViewModel owner)
        {
            Mapping = mapping;
            this.owner = owner;
        }

        public ModbusServerMapping Mapping { get; private set; }

        public string VariableName
        {
            get { return Mapping.VariableName; }
        }

        public string DataType
        {
            get { return Mapping.VariableDatTypeShownGUI; }
        }

        public string ModbusAddress
        {
            get { return Mapping.ModbusAddress; }
            set
            {
                owner.SetModbusAddress(this, value);
                OnPropertyChanged();
                OnPropertyChanged(nameof(AddressUsed));
            }
        }

        /// <summary>
        /// The addresses the variable takes ("400001 - 400002"), empty without an address.
        /// </summary>
        public string AddressUsed
        {
            get
            {
                string range;
                return Mapping.GetUsedMBAddr(out range) ? range : string.Empty;
            }
        }

        /// <summary>
        /// True when the addresses overlap those of another row.
        /// </summary>
        public bool IsAddressOverlapping { get; internal set; }

        /// <summary>
        /// True while the row is selected on the page (Delete removes every selected row).
        /// </summary>
        public bool IsSelected { get; set; }

        internal void Refresh()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
