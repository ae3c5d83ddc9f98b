/*
 * Keeps an observable Items list in step with the table of items held by the configuration's map
 * object. Adding or deleting changes both lists and then marks the map as edited. When no map is
 * given, the constructor adds a new empty one to the configuration, and UpdateDataObjects looks
 * the map up again and refills Items. Subclasses supply the table accessor, each item's index,
 * item creation and an optional reason to refuse a delete.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using RA.CCW.UI.Framework.DialogServices;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Base of the root pages of the DNP3 data sets: the list of prototypes or descriptors of a map object, adding
    /// one (the next index, a default name) and deleting the selected one. A configuration without the map object
    /// gets an empty one.
    /// </summary>
    public abstract class DNP3DataSetRootViewModelBase<TMap, TItem> : CCWViewModelBase
        where TMap : CIPObject, new()
        where TItem : class
    {
        private readonly RelayCommand deleteCommand;
        /// <summary>
        /// The accessor is kept so the table can be read again from a map object found later.
        /// </summary>
        private readonly System.Func<TMap, IList<TItem>> tableOf;
        private TMap map;
        private IList<TItem> table;
        private TItem selectedItem;

        protected DNP3DataSetRootViewModelBase(TMap map, System.Func<TMap, IList<TItem>> tableOf)
        {
            if (map == null)
            {
                // Without a map there would be no table to add items to, so an empty one is made
                // and registered with the configuration.
                map = new TMap();
                DeviceInfo.Instance.AddObject(map);
            }

            this.map = map;
            this.tableOf = tableOf;
            this.table = tableOf(map);
            Items = new ObservableCollection<TItem>(this.table);
            AddCommand = new RelayCommand(Add);
            deleteCommand = new RelayCommand(Delete, () => SelectedItem != null);
        }

        public ObservableCollection<TItem> Items { get; private set; }

        public TItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                SetProperty(ref selectedItem, value);
                deleteCommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand AddCommand { get; private set; }

        public ICommand DeleteCommand
        {
            get { return deleteCommand; }
        }

        /// <summary>
        /// Reads the map object again (e.g. after undo/redo).
        /// </summary>
        public override void UpdateDataObjects()
        {
            // The predicate accepts any map, so the first TMap found is taken; if none is found,
            // the earlier map and table stay in use.
            TMap found = DeviceInfo.Instance.FindObject<TMap>(m => true);
            if (found != null)
            {
                map = found;
                table = tableOf(found);
            }

            Items.Clear();
            foreach (TItem item in table)
            {
                Items.Add(item);
            }
        }

        protected abstract int IndexOf(TItem item);

        protected abstract TItem CreateItem(int index);

        /// <summary>
        /// Why <paramref name="item"/> cannot be deleted, or null when it can.
        /// </summary>
        protected virtual string WhyNotDelete(TItem item)
        {
            return null;
        }

        private void Add()
        {
            // The new index is one past the largest: indexes 1, 2 and 5 give 6, and an empty table
            // gives 1. Gaps left by deletions are not filled.
            TItem item = CreateItem(table.Count == 0 ? 1 : table.Max(IndexOf) + 1);
            table.Add(item);
            Items.Add(item);
            SelectedItem = item;
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }

        private void Delete()
        {
            // A non-null reason stops the delete, is shown as an error when a dialog service is
            // available, and leaves both lists unchanged.
            string reason = WhyNotDelete(SelectedItem);
            if (reason != null)
            {
                var dialogs = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(SDialogService)) as IDialogService;
                if (dialogs != null)
                {
                    dialogs.ShowError(reason);
                }

                return;
            }

            table.Remove(SelectedItem);
            Items.Remove(SelectedItem);
            // Clearing the selection also disables the delete command through the setter.
            SelectedItem = null;
            DeviceInfo.Instance.EditedConfiguationChanged(map);
        }
    }
}
