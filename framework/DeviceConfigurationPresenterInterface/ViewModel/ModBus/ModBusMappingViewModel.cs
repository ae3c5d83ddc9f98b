namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ModBus
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Input;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Acf.Control.Imperative;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800Controller;
    using RA.CCW.RunModeDownload;
    using RA.CCW.UI.Framework.DialogServices;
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
        private const string FileFilter = "Modbus mapping (*.csv)|*.csv";
        private readonly IAcfResource resource;
        private MB_Server map;
        private ModbusMappingVariable selectedModbusMappingVariable;

        public ModBusMappingViewModel(IAcfResource resource)
        {
            this.resource = resource;
            ModbusMappingVariables = new ObservableCollection<ModbusMappingVariable>();
            AddCommand = new RelayCommand(AddModbusMapping, () => IsViewEditable);
            DuplicateCommand = new RelayCommand(DuplicateModbusMapping, () => IsViewEditable);
            ImportCommand = new RelayCommand(Import, () => IsViewEditable);
            ExportCommand = new RelayCommand(Export);
            UpdateDataObjects();
        }

        public ObservableCollection<ModbusMappingVariable> ModbusMappingVariables { get; private set; }

        public ICommand AddCommand { get; private set; }

        public ICommand DuplicateCommand { get; private set; }

        public ICommand ImportCommand { get; private set; }

        public ICommand ExportCommand { get; private set; }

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
        /// The Modbus TCP server runs on the Ethernet port; the page warns while the port is disabled.
        /// </summary>
        public bool IsModbusTcpServerDisabled
        {
            get
            {
                var link = DeviceInfo.Instance.FindObject<EthernetLinkObject>(SuperTDBConstants.GUID_EthernetLink);
                return link != null && link.AdminState != EthernetLinkObject.eAdminState.Enabled;
            }
        }

        /// <summary>
        /// Reads the Modbus map again (e.g. after undo/redo); a project without one gets an empty map.
        /// </summary>
        public override void UpdateDataObjects()
        {
            map = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_MODBUSMAP, 65535) as MB_Server;
            if (map == null)
            {
                map = new MB_Server();
                DeviceInfo.Instance.AddObject(map);
            }

            ModbusMappingVariables.Clear();
            foreach (ModbusServerMapping mapping in map.MappingTable)
            {
                ModbusMappingVariables.Add(new ModbusMappingVariable(mapping, this));
            }

            UpdateOverlaps();
            OnPropertyChanged(nameof(IsViewEditable));
            OnPropertyChanged(nameof(IsModbusTcpServerDisabled));
        }

        /// <summary>
        /// Selects the row whose address is <paramref name="address"/> (a go-to from the IDE).
        /// </summary>
        public void SelectVariableWithGivenAddress(string address)
        {
            SelectedModbusMappingVariable = ModbusMappingVariables.FirstOrDefault(v => v.ModbusAddress == address);
        }

        /// <summary>
        /// Removes <paramref name="variable"/> and every other selected row.
        /// </summary>
        public void DeleteModbusMapping(ModbusMappingVariable variable)
        {
            if (variable == null || !IsViewEditable)
            {
                return;
            }

            foreach (ModbusMappingVariable row in ModbusMappingVariables.Where(r => r == variable || r.IsSelected).ToList())
            {
                map.RemoveMapping(row.Mapping);
                ModbusMappingVariables.Remove(row);
            }

            MB_Server.SetModified();
            Changed();
        }

        /// <summary>
        /// Lets the user pick another variable for the row in the IDE's variable selector; the row keeps its address
        /// when the new variable fits it.
        /// </summary>
        public void ReselectMobusMapping(ModbusMappingVariable variable)
        {
            if (variable == null || !IsViewEditable)
            {
                return;
            }

            int index = map.MappingTable.IndexOf(variable.Mapping);
            if (index >= 0)
            {
                PutPickedVariable(index, variable.ModbusAddress);
            }
        }

        /// <summary>
        /// Checks a typed address (completing a short one to 6 digits) and puts it on the row when it is valid, fits
        /// the variable and overlaps no other row; otherwise the row keeps its address and the IDE's dialog service says why.
        /// </summary>
        internal void SetModbusAddress(ModbusMappingVariable variable, string address)
        {
            ModbusServerMapping mapping = variable.Mapping;
            if (!IsViewEditable || string.IsNullOrEmpty(mapping.VariableName) || address == mapping.ModbusAddress)
            {
                return;
            }

            string error = string.Empty;
            if (!TrySetAddress(mapping, address, ref error))
            {
                Reject(error);
                return;
            }

            MB_Server.SetModified();
            Changed();
        }

        /// <summary>
        /// Adds a row for the variable the user picks; the address is typed next.
        /// </summary>
        private void AddModbusMapping()
        {
            map.MappingTable.Add(new ModbusServerMapping());
            if (!PutPickedVariable(map.MappingTable.Count - 1, string.Empty))
            {
                map.MappingTable.RemoveAt(map.MappingTable.Count - 1);
            }
        }

        /// <summary>
        /// Copies the selected row to the first free address after its own addresses.
        /// </summary>
        private void DuplicateModbusMapping()
        {
            ModbusServerMapping source = SelectedModbusMappingVariable == null ? null : SelectedModbusMappingVariable.Mapping;
            if (source == null || string.IsNullOrEmpty(source.VariableName))
            {
                return;
            }

            if (map.MappingTable.Count >= PPICDConstants.MBMappingMaximumCount)
            {
                Reject(string.Format(CultureInfo.CurrentCulture, PresentationAndUIRes.MBMappingMaxCountMessage, PPICDConstants.MBMappingMaximumCount));
                return;
            }

            var copy = new ModbusServerMapping(source.VariableName, source.ParentName, source.VariableDataType, source.MBVarInfo, string.Empty, source.VA);
            int size = Math.Max(1, source.MBVarInfo == null ? 1 : source.MBVarInfo.Size);
            int pdu = source.PDUAddress;
            if (pdu >= 0)
            {
                pdu += size;
                while (pdu + size <= 65536 && MappingUtility.IsAddrssUsed(source.RegisterType, pdu, copy, map))
                {
                    pdu++;
                }

                if (pdu + size <= 65536)
                {
                    copy.ModbusAddress = string.Format(CultureInfo.InvariantCulture, "{0}{1:00000}", source.ModbusAddress[0], pdu + 1);
                }
            }

            map.MappingTable.Add(copy);
            var row = new ModbusMappingVariable(copy, this);
            ModbusMappingVariables.Add(row);
            SelectedModbusMappingVariable = row;
            Changed();
        }

        /// <summary>
        /// Replaces the map with the rows of a file of "variable,data type,address" lines; lines whose type or
        /// address the map does not take are left out and reported.
        /// </summary>
        private void Import()
        {
            IDialogService dialogs = GetDialogService();
            string file = dialogs == null ? null : dialogs.ShowOpenFileDialog(FileFilter);
            if (string.IsNullOrEmpty(file))
            {
                return;
            }

            string[] lines = File.ReadAllLines(file);
            var errors = new List<string>();
            map.MappingTable.Clear();
            foreach (string[] fields in lines.Select(l => l.Split(',')).Where(f => f.Length == 3))
            {
                string name = fields[0].Trim();
                string type = fields[1].Trim().ToUpperInvariant();
                string error = string.Empty;
                var mapping = new ModbusServerMapping(name, string.Empty, type, new MBVarInfo(MappingUtility.GetSize(type)), string.Empty, null);
                if (name.Length == 0 || mapping.MBVarInfo.Size == 0)
                {
                    errors.Add(string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingUnsupportedDataTypeMessage, type));
                }
                else if (fields[2].Trim().Length > 0 && !TrySetAddress(mapping, fields[2].Trim(), ref error))
                {
                    errors.Add(error);
                }
                else if (map.MappingTable.Count < PPICDConstants.MBMappingMaximumCount)
                {
                    map.MappingTable.Add(mapping);
                }
            }

            if (errors.Count > 0)
            {
                Reject(string.Join(Environment.NewLine, errors));
            }

            UpdateDataObjects();
            MB_Server.SetModified();
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        /// <summary>
        /// Writes the map as "variable,data type,address" lines.
        /// </summary>
        private void Export()
        {
            IDialogService dialogs = GetDialogService();
            string file = dialogs == null ? null : dialogs.ShowSaveFileDialog(FileFilter);
            if (!string.IsNullOrEmpty(file))
            {
                File.WriteAllLines(file, map.MappingTable.Select(m => m.VariableName + "," + m.VariableDataType + "," + m.ModbusAddress));
            }
        }

        /// <summary>
        /// Puts the variable the user picks in the IDE's variable selector on row <paramref name="index"/>, keeping
        /// <paramref name="address"/> when the variable fits it; false when nothing was picked or it was refused.
        /// </summary>
        private bool PutPickedVariable(int index, string address)
        {
            if (index >= PPICDConstants.MBMappingMaximumCount)
            {
                Reject(string.Format(CultureInfo.CurrentCulture, PresentationAndUIRes.MBMappingMaxCountMessage, PPICDConstants.MBMappingMaximumCount));
                return false;
            }

            var selector = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(IWbVariableSelectorManager)) as IWbVariableSelectorManager;
            if (selector == null || resource == null)
            {
                return false;
            }

            var access = selector.ShowSelectionDialog(resource, null, true, WbVisibleGridType.All) as IAcfVariableAccess;
            if (access == null || access.DataType == null)
            {
                return false;
            }

            string error = string.Empty;
            if (!MappingUtility.IsSupportedDataType(access, ref error) || !MappingUtility.IsSupportedSubElement(access.Variable, ref error))
            {
                Reject(error);
                return false;
            }

            IAcfVariable picked = access.Variable;
            MB_Server.SetModified();
            if (!map.ModifyMapping(index, picked, picked.DataType.StandardDataType.ToString(), address))
            {
                Reject(string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingInvalidDataTypeOrSizeMessage, picked.Name, address));
            }

            var row = new ModbusMappingVariable(map.MappingTable[index], this);
            if (index < ModbusMappingVariables.Count)
            {
                ModbusMappingVariables[index] = row;
            }
            else
            {
                ModbusMappingVariables.Add(row);
            }

            SelectedModbusMappingVariable = row;
            Changed();
            return true;
        }

        /// <summary>
        /// Checks <paramref name="address"/> (completing a short one to 6 digits) for the variable of
        /// <paramref name="mapping"/> and puts it there when it is valid, fits and overlaps no other row.
        /// </summary>
        private bool TrySetAddress(ModbusServerMapping mapping, string address, ref string error)
        {
            if (!MappingUtility.ValidateMBAddressString(address, ref error))
            {
                return false;
            }

            string full = address;
            if (address.Length < 6)
            {
                MappingUtility.GetAutoCompletionMBAddr(address, ref full);
            }

            if (!MappingUtility.IsValidateMBAddrForExistingMapItem(mapping, full, ref error))
            {
                return false;
            }

            if (!MappingUtility.CanAddMapping(full, mapping, map))
            {
                error = DataAndMetadataRes.MBMappingAddressExistMessage;
                return false;
            }

            return true;
        }

        private void Changed()
        {
            UpdateOverlaps();
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        private void Reject(string error)
        {
            IDialogService dialogs = GetDialogService();
            if (dialogs != null && !string.IsNullOrEmpty(error))
            {
                dialogs.ShowError(error);
            }
        }

        private static IDialogService GetDialogService()
        {
            return CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(SDialogService)) as IDialogService;
        }

        private void UpdateOverlaps()
        {
            foreach (ModbusMappingVariable row in ModbusMappingVariables)
            {
                row.IsAddressOverlapping = MappingUtility.IsAddrssUsed(row.Mapping.RegisterType, row.Mapping.PDUAddress, row.Mapping, map);
                row.Refresh();
            }
        }
    }
}
