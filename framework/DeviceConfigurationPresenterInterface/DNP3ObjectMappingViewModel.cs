/*
 * Shows the DNP3 object map of the device configuration as one tab per object type and edits its
 * mapping rows. UpdateDataObjects is the one place that loads the map, creating it when absent,
 * and rebuilds Items and each tab's Items from map.MappingTable by ConfigId. Add, delete and
 * import change map.MappingTable and then either update Items and the tabs in step or reload them.
 * Each of these edits ends with EditedConfiguationChanged on the map. Services come from the
 * ViewModelContext, and a command skips its work when the service it needs is null.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Acf.Control.Imperative;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 object mapping page: one tab per DNP3 object table with its rows; adding a row for a variable picked
    /// in the IDE's variable selector, deleting the selected rows, and importing and exporting the mapping as XML.
    /// </summary>
    public class DNP3ObjectMappingViewModel : CCWViewModelBase
    {
        /// <summary>
        /// Filter in the open and save dialog format: description, bar, pattern.
        /// </summary>
        private const string FileFilter = "DNP3 mapping (*.xml)|*.xml";
        private readonly RelayCommand deleteCommand;
        private DNP3ObjectMapObject map;
        private DNP3MappingItem selectedItem;
        private int selectedTabIndex;

        public DNP3ObjectMappingViewModel(ViewModelContext context)
        {
            Context = context;
            // Outside the IDE the host offers the dialog service through the message bridge.
            context.DialogService = context.DialogService ?? CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(SDialogService)) as IDialogService;
            Items = new ObservableCollection<DNP3MappingItem>();
            SelectedItems = new ObservableCollection<DNP3MappingItem>();
            Tabs = DNP3ObjectMapObject.ObjectTypes.Select(t => new DNP3MappingTab(t)).ToList();
            SelectedItems.CollectionChanged += (sender, e) => deleteCommand.RaiseCanExecuteChanged();
            // Delete is enabled only while a map is loaded and at least one row is selected. The
            // CollectionChanged handler above re-queries this on every selection change.
            deleteCommand = new RelayCommand(DeleteSelectedItems, () => map != null && SelectedItems.Count > 0);
            AddCommand = new RelayCommand(Add);
            ImportCommand = new RelayCommand(Import);
            ExportCommand = new RelayCommand(Export);
            // Must stay after the deleteCommand assignment. UpdateDataObjects sets SelectedItem,
            // whose Clear raises CollectionChanged, and the handler calls deleteCommand.
            UpdateDataObjects();
        }

        public ViewModelContext Context { get; private set; }

        public ObservableCollection<DNP3MappingItem> Items { get; private set; }

        /// <summary>
        /// The object tables, each with its rows.
        /// </summary>
        public IList<DNP3MappingTab> Tabs { get; private set; }

        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set { SetProperty(ref selectedTabIndex, value); }
        }

        public ObservableCollection<DNP3MappingItem> SelectedItems { get; private set; }

        /// <summary>
        /// The selected row; it is also the one row that Delete removes.
        /// </summary>
        public DNP3MappingItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                SetProperty(ref selectedItem, value);
                // SelectedItems is rebuilt to hold just the new row, or nothing for null, so
                // Delete acts on the single selected row.
                SelectedItems.Clear();
                if (value != null)
                {
                    SelectedItems.Add(value);
                }
            }
        }

        public RelayCommand DeleteCommand
        {
            get { return deleteCommand; }
        }

        public RelayCommand AddCommand { get; private set; }

        public RelayCommand ImportCommand { get; private set; }

        public RelayCommand ExportCommand { get; private set; }

        /// <summary>
        /// Reads the DNP3 object map again (e.g. after undo/redo); a project without one gets an empty map.
        /// </summary>
        public override void UpdateDataObjects()
        {
            map = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DNP3ObjectMap, 0xFFFF) as DNP3ObjectMapObject;
            if (map == null)
            {
                // A project without a DNP3 object map gets an empty one registered in the device
                // configuration, so later edits have a target.
                map = new DNP3ObjectMapObject();
                DeviceInfo.Instance.AddObject(map);
            }

            Items.Clear();
            foreach (DNP3MappingItem item in map.MappingTable)
            {
                Items.Add(item);
            }

            // Clears the selection after the reload, which also disables Delete through the
            // CollectionChanged handler.
            SelectedItem = null;
            foreach (DNP3MappingTab tab in Tabs)
            {
                tab.Items.Clear();
                // Rows are sorted into tabs by ConfigId. A row whose ConfigId matches no object
                // type stays in Items but appears on no tab.
                foreach (DNP3MappingItem item in Items.Where(i => i.ConfigId == tab.ObjectType.ConfigId))
                {
                    tab.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Selects the row a go-to from the IDE names and shows its tab.
        /// </summary>
        public void NavigateToMappingItem(int configId, string objectName, string hmiTag, string tagName)
        {
            // A null object name, HMI tag or tag name matches any row. For example, (configId,
            // null, null, "Motor") selects the first row of that object table mapped to Motor.
            DNP3MappingItem item = Items.FirstOrDefault(i => i.ConfigId == configId
                && (objectName == null || i.ObjectName == objectName)
                && (hmiTag == null || i.HmiTag == hmiTag)
                && (tagName == null || i.TagName == tagName));
            if (item != null)
            {
                SelectedTabIndex = Tabs.IndexOf(Tabs.First(t => t.ObjectType.ConfigId == item.ConfigId));
            }

            // Assigned even when no row matched, which clears the selection and leaves the current
            // tab shown.
            SelectedItem = item;
        }

        /// <summary>
        /// Maps the variable the user picks to the next point of the object table of the selected tab.
        /// </summary>
        private void Add()
        {
            // Max turns a tab index of -1, meaning no tab is selected, into the first tab.
            DNP3MappingTab tab = Tabs[System.Math.Max(0, SelectedTabIndex)];
            IWbVariableSelectorManager selector = Context.VariableSelectorManager;
            // Add ends without change when there is no selector or resource, when the user
            // cancels, or when the pick lacks a variable or data type.
            var access = selector == null || Context.Resource == null
                ? null
                : selector.ShowSelectionDialog(Context.Resource, null, true, WbVisibleGridType.All) as IAcfVariableAccess;
            if (access == null || access.Variable == null || access.DataType == null)
            {
                return;
            }

            // The next point is one past the highest number on the tab. With prefix AI and tags
            // AI_0 and AI_3 it is 4, giving AI_4, so gaps are not refilled. A tab whose tags all
            // fail to parse gets 0, because PointNumber returns -1 for each.
            int point = tab.Items.Count == 0 ? 0 : tab.Items.Max(i => PointNumber(tab, i)) + 1;
            var item = new DNP3MappingItem
            {
                ConfigId = tab.ObjectType.ConfigId,
                ObjectName = tab.ObjectType.Name,
                HmiTag = tab.ObjectType.PointPrefix + "_" + point.ToString(CultureInfo.InvariantCulture),
                TagName = access.Variable.Name,
                DataType = access.DataType.StandardDataType.ToString(),
            };
            string message;
            // The row is validated against the current map before anything is inserted, so a
            // refused row leaves the map, Items and the tab unchanged.
            if (!CheckItem(item, out message))
            {
                ShowError(message);
                return;
            }

            // The map, Items and the tab are updated together instead of reloading, which keeps
            // them in step and lets the new row be selected.
            map.MappingTable.Add(item);
            Items.Add(item);
            tab.Items.Add(item);
            SelectedItem = item;
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        private void DeleteSelectedItems()
        {
            // Iterates a snapshot of the selection. Each row is removed from the map, from Items
            // and from every tab; Remove on a tab that lacks the row does nothing.
            foreach (DNP3MappingItem item in SelectedItems.ToList())
            {
                map.MappingTable.Remove(item);
                Items.Remove(item);
                foreach (DNP3MappingTab tab in Tabs)
                {
                    tab.Items.Remove(item);
                }
            }

            SelectedItem = null;
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        /// <summary>
        /// Replaces the mapping with the rows of an XML file; rows the validator refuses are left out and reported.
        /// </summary>
        private void Import()
        {
            string file = Context.DialogService == null ? null : Context.DialogService.ShowOpenFileDialog(FileFilter);
            if (string.IsNullOrEmpty(file) || Context.MappingXmlAccessor == null)
            {
                return;
            }

            IList<DNP3MappingItem> read = Context.MappingXmlAccessor.Read(file);
            var errors = new List<string>();
            // The old mapping is dropped before the file rows are added. Each file row is
            // therefore validated only against rows already accepted from the same file, and a
            // file whose rows are all refused leaves the map empty.
            map.MappingTable.Clear();
            foreach (DNP3MappingItem item in read)
            {
                string message;
                if (CheckItem(item, out message))
                {
                    map.MappingTable.Add(item);
                }
                else
                {
                    errors.Add(message);
                }
            }

            if (errors.Count > 0)
            {
                ShowError(string.Join(System.Environment.NewLine, errors));
            }

            UpdateDataObjects();
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        private void Export()
        {
            string file = Context.DialogService == null ? null : Context.DialogService.ShowSaveFileDialog(FileFilter);
            if (!string.IsNullOrEmpty(file) && Context.MappingXmlAccessor != null)
            {
                // Writes the whole map, not only the selected tab. Cancelling the dialog, or
                // having no accessor, writes nothing.
                Context.MappingXmlAccessor.Write(file, map.MappingTable);
            }
        }

        private bool CheckItem(DNP3MappingItem item, out string message)
        {
            message = string.Empty;
            // Without a validator every row is accepted with an empty message.
            return Context.Validator == null || Context.Validator.CanMap(item, map.MappingTable, out message);
        }

        private void ShowError(string message)
        {
            // The message goes to the dialog and to the output window, each only if it is present,
            // and to neither when both are null.
            if (Context.DialogService != null)
            {
                Context.DialogService.ShowError(message);
            }

            if (Context.OutputWindowUtility != null)
            {
                Context.OutputWindowUtility.WriteLine(message);
            }
        }

        private static int PointNumber(DNP3MappingTab tab, DNP3MappingItem item)
        {
            int number;
            // Parses the number after the tab's prefix and underscore. NumberStyles.None refuses
            // signs and spaces, so with prefix AI the tag AI_12 gives 12, while AI_-1, AI_x, BI_2
            // or a null tag give -1.
            string text = item.HmiTag ?? string.Empty;
            return text.StartsWith(tab.ObjectType.PointPrefix + "_", System.StringComparison.Ordinal)
                && int.TryParse(text.Substring(tab.ObjectType.PointPrefix.Length + 1), NumberStyles.None, CultureInfo.InvariantCulture, out number)
                ? number
                : -1;
        }

        /// <summary>
        /// What the creator hands the page: the IDE services, the XML accessor and the validator.
        /// </summary>
        public class ViewModelContext
        {
            /// <summary>
            /// Every member may be left null; each command checks the services it uses and then
            /// skips that step or returns.
            /// </summary>
            public IAcfResource Resource { get; set; }

            public IDialogService DialogService { get; set; }

            public OutputWindowUtilityWrapper OutputWindowUtility { get; set; }

            public IWbVariableSelectorManagerEx VariableSelectorManager { get; set; }

            public DNP3MappingXmlAccessor MappingXmlAccessor { get; set; }

            public IDNP3MappingValidator Validator { get; set; }
        }
    }

    /// <summary>
    /// One tab of the DNP3 mapping page: an object table and its rows.
    /// </summary>
    public class DNP3MappingTab
    {
        public DNP3MappingTab(DNP3ObjectType objectType)
        {
            ObjectType = objectType;
            Items = new ObservableCollection<DNP3MappingItem>();
        }

        public DNP3ObjectType ObjectType { get; private set; }

        public string Name
        {
            get { return ObjectType.Name; }
        }

        public ObservableCollection<DNP3MappingItem> Items { get; private set; }
    }
}
