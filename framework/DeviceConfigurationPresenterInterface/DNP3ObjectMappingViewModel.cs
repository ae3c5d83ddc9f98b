namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using ISaGRAF.Acf.Control;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 object mapping page: the rows of the DNP3 object map, the selected rows, and deleting them.
    /// </summary>
    public class DNP3ObjectMappingViewModel : CCWViewModelBase
    {
        private readonly RelayCommand deleteCommand;
        private DNP3ObjectMapObject map;
        private DNP3MappingItem selectedItem;

        public DNP3ObjectMappingViewModel(ViewModelContext context)
        {
            Context = context;
            Items = new ObservableCollection<DNP3MappingItem>();
            SelectedItems = new ObservableCollection<DNP3MappingItem>();
            SelectedItems.CollectionChanged += (sender, e) => deleteCommand.RaiseCanExecuteChanged();
            deleteCommand = new RelayCommand(DeleteSelectedItems, () => map != null && SelectedItems.Count > 0);
            UpdateDataObjects();
        }

        public ViewModelContext Context { get; private set; }

        public ObservableCollection<DNP3MappingItem> Items { get; private set; }

        /// <summary>
        /// The selected rows (several may be selected).
        /// </summary>
        public ObservableCollection<DNP3MappingItem> SelectedItems { get; private set; }

        public DNP3MappingItem SelectedItem
        {
            get { return selectedItem; }
            set { SetProperty(ref selectedItem, value); }
        }

        /// <summary>
        /// Deletes the selected rows.
        /// </summary>
        public RelayCommand DeleteCommand
        {
            get { return deleteCommand; }
        }

        /// <summary>
        /// Reads the DNP3 object map again (e.g. after undo/redo).
        /// </summary>
        public override void UpdateDataObjects()
        {
            map = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DNP3ObjectMap, 0xFFFF) as DNP3ObjectMapObject;
            Items.Clear();
            SelectedItems.Clear();
            if (map != null)
            {
                foreach (DNP3MappingItem item in map.MappingTable)
                {
                    Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Selects the row of object table <paramref name="configId"/> that matches the given names (a go-to from the
        /// IDE); a null name matches any.
        /// </summary>
        public void NavigateToMappingItem(int configId, string objectName, string hmiTag, string tagName)
        {
            DNP3MappingItem item = Items.FirstOrDefault(i => i.ConfigId == configId
                && (objectName == null || i.ObjectName == objectName)
                && (hmiTag == null || i.HmiTag == hmiTag)
                && (tagName == null || i.TagName == tagName));
            SelectedItems.Clear();
            if (item != null)
            {
                SelectedItems.Add(item);
            }

            SelectedItem = item;
        }

        private void DeleteSelectedItems()
        {
            List<DNP3MappingItem> doomed = SelectedItems.ToList();
            foreach (DNP3MappingItem item in doomed)
            {
                map.MappingTable.Remove(item);
                Items.Remove(item);
            }

            SelectedItems.Clear();
            SelectedItem = null;
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        /// <summary>
        /// What the page works with: the project's resource and the IDE's services.
        /// </summary>
        public class ViewModelContext
        {
            public IAcfResource Resource { get; set; }

            public IDialogService DialogService { get; set; }

            public OutputWindowUtilityWrapper OutputWindowUtility { get; set; }

            public IWbVariableSelectorManagerEx VariableSelectorManager { get; set; }

            public DNP3MappingXmlAccessor MappingXmlAccessor { get; set; }

            public IDNP3MappingValidator Validator { get; set; }
        }
    }
}
