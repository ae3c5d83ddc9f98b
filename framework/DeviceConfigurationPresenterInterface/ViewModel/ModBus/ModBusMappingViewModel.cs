namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ModBus
{
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Acf.Control.Imperative;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800Controller;
    using RA.CCW.RunModeDownload;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using TorvaZa.GarriTia.PPICDAdapters;

    /// <summary>
    /// The Modbus server mapping page: the rows of the controller's Modbus map (MB_Server), the variable picked for a
    /// row and the address typed for it, checked as the map's rules say.
    /// </summary>
    public class ModBusMappingViewModel : CCWViewModelBase
    {
        private readonly IAcfResource resource;
        private MB_Server map;
        private ModbusMappingVariable selectedModbusMappingVariable;
        private string message;

        public ModBusMappingViewModel(IAcfResource resource)
        {
            this.resource = resource;
            ModbusMappingVariables = new ObservableCollection<ModbusMappingVariable>();
            UpdateDataObjects();
        }

        public ObservableCollection<ModbusMappingVariable> ModbusMappingVariables { get; private set; }

        public ModbusMappingVariable SelectedModbusMappingVariable
        {
            get { return selectedModbusMappingVariable; }
            set { SetProperty(ref selectedModbusMappingVariable, value); }
        }

        /// <summary>
        /// The map cannot be changed while the controller is online or a run mode change is in progress.
        /// </summary>
        public bool IsViewEditable
        {
            get { return !ConnectedController.Instance.IsOnline && !RmdFacade.GetRmdStatusQuerier().IsInRmd(); }
        }

        /// <summary>
        /// The message of the last rejected change; empty when the last change was taken.
        /// </summary>
        public string Message
        {
            get { return message; }
            private set { SetProperty(ref message, value ?? string.Empty); }
        }

        /// <summary>
        /// Reads the Modbus map again (e.g. after undo/redo).
        /// </summary>
        public override void UpdateDataObjects()
        {
            map = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_MODBUSMAP, 65535) as MB_Server;
            ModbusMappingVariables.Clear();
            if (map != null)
            {
                foreach (ModbusServerMapping mapping in map.MappingTable)
                {
                    ModbusMappingVariables.Add(new ModbusMappingVariable(mapping, this));
                }
            }

            UpdateOverlaps();
            OnPropertyChanged(nameof(IsViewEditable));
        }

        /// <summary>
        /// Selects the row whose address is <paramref name="address"/> (a go-to from the IDE).
        /// </summary>
        public void SelectVariableWithGivenAddress(string address)
        {
            SelectedModbusMappingVariable = ModbusMappingVariables.FirstOrDefault(v => v.ModbusAddress == address);
        }

        public void DeleteModbusMapping(ModbusMappingVariable variable)
        {
            if (map == null || variable == null || !IsViewEditable)
            {
                return;
            }

            map.RemoveMapping(variable.Mapping);
            MB_Server.SetModified();
            ModbusMappingVariables.Remove(variable);
            UpdateOverlaps();
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        /// <summary>
        /// Lets the user pick another variable for the row in the IDE's variable selector; the row keeps its address
        /// when the new variable fits it.
        /// </summary>
        public void ReselectMobusMapping(ModbusMappingVariable variable)
        {
            if (map == null || variable == null || !IsViewEditable)
            {
                return;
            }

            int index = map.MappingTable.IndexOf(variable.Mapping);
            if (index < 0)
            {
                return;
            }

            if (index >= PPICDConstants.MBMappingMaximumCount)
            {
                Message = string.Format(CultureInfo.CurrentCulture, PresentationAndUIRes.MBMappingMaxCountMessage, PPICDConstants.MBMappingMaximumCount);
                return;
            }

            var selector = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(IWbVariableSelectorManager)) as IWbVariableSelectorManager;
            if (selector == null || resource == null)
            {
                return;
            }

            var access = selector.ShowSelectionDialog(resource, null, true, WbVisibleGridType.All) as IAcfVariableAccess;
            if (access == null || access.DataType == null)
            {
                return;
            }

            string error = string.Empty;
            if (!MappingUtility.IsSupportedDataType(access, ref error) || !MappingUtility.IsSupportedSubElement(access.Variable, ref error))
            {
                Message = error;
                return;
            }

            IAcfVariable picked = access.Variable;
            string type = picked.DataType.StandardDataType.ToString();
            string address = variable.ModbusAddress;
            MB_Server.SetModified();
            Message = map.ModifyMapping(index, picked, type, address)
                ? string.Empty
                : string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingInvalidDataTypeOrSizeMessage, picked.Name, address);
            var row = new ModbusMappingVariable(map.MappingTable[index], this);
            ModbusMappingVariables[ModbusMappingVariables.IndexOf(variable)] = row;
            SelectedModbusMappingVariable = row;
            UpdateOverlaps();
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        /// <summary>
        /// Checks a typed address (completing a short one to 6 digits) and puts it on the row when it is valid, fits
        /// the variable and overlaps no other row; otherwise the row keeps its address and <see cref="Message"/> says why.
        /// </summary>
        internal void SetModbusAddress(ModbusMappingVariable variable, string address)
        {
            ModbusServerMapping mapping = variable.Mapping;
            if (map == null || !IsViewEditable || string.IsNullOrEmpty(mapping.VariableName) || address == mapping.ModbusAddress)
            {
                return;
            }

            string error = string.Empty;
            if (!MappingUtility.ValidateMBAddressString(address, ref error))
            {
                Message = error;
                return;
            }

            string full = address;
            if (address.Length < 6)
            {
                MappingUtility.GetAutoCompletionMBAddr(address, ref full);
            }

            if (!MappingUtility.IsValidateMBAddrForExistingMapItem(mapping, full, ref error))
            {
                Message = error;
                return;
            }

            MB_Server.SetModified();
            if (!MappingUtility.CanAddMapping(full, mapping, map))
            {
                Message = DataAndMetadataRes.MBMappingAddressExistMessage;
                return;
            }

            Message = string.Empty;
            UpdateOverlaps();
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        private void UpdateOverlaps()
        {
            foreach (ModbusMappingVariable row in ModbusMappingVariables)
            {
                row.IsAddressOverlapping = map != null
                    && MappingUtility.IsAddrssUsed(row.Mapping.RegisterType, row.Mapping.PDUAddress, row.Mapping, map);
                row.Refresh();
            }
        }
    }
}
