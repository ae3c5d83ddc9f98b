namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.DataProtection
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// View model of the data protection window; one instance serves every opening of the window. It lists the global
    /// variables of the project; a protected variable may be read but not written by outside connections.
    /// </summary>
    public class DataProtectionViewModel : CCWViewModelBase
    {
        private DataProtectionItem selectedItem;

        public DataProtectionViewModel()
        {
            Items = new ObservableCollection<DataProtectionItem>();
        }

        public ObservableCollection<DataProtectionItem> Items { get; private set; }

        public DataProtectionItem SelectedItem
        {
            get { return selectedItem; }
            set { SetProperty(ref selectedItem, value); }
        }

        /// <summary>
        /// The protection may be changed only while the controller is not online.
        /// </summary>
        public bool IsViewEditable
        {
            get { return !ConnectedController.Instance.IsOnline; }
        }

        /// <summary>
        /// Reads the variables and their protection from the project; selects <paramref name="itemName"/> when given.
        /// </summary>
        public void Load(string itemName)
        {
            var configuration = DeviceInfo.Instance.FindObject<DataProtectionConfiguration>(DataProtectionConfiguration.ClassId);
            if (configuration == null)
            {
                configuration = new DataProtectionConfiguration();
                DeviceInfo.Instance.AddObject(configuration);
            }

            Items.Clear();
            foreach (string variable in Micro800Utility.GlobalVariables)
            {
                Items.Add(new DataProtectionItem(this, configuration, variable));
            }

            SelectedItem = Items.FirstOrDefault(i => string.Equals(i.Name, itemName, StringComparison.OrdinalIgnoreCase));
            OnPropertyChanged(nameof(IsViewEditable));
        }

        public override void UpdateDataObjects()
        {
            Load(selectedItem == null ? null : selectedItem.Name);
        }
    }

    /// <summary>
    /// One global variable of the data protection window.
    /// </summary>
    public class DataProtectionItem : CCWViewModelBase
    {
        private readonly DataProtectionViewModel owner;
        private readonly DataProtectionConfiguration configuration;

        public DataProtectionItem(DataProtectionViewModel owner, DataProtectionConfiguration configuration, string name)
        {
            this.owner = owner;
            this.configuration = configuration;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// True when outside connections may not write the variable; written to the configuration.
        /// </summary>
        public bool IsProtected
        {
            get
            {
                return configuration.ProtectedVariables.Contains(Name);
            }

            set
            {
                if (value == IsProtected || !owner.IsViewEditable)
                {
                    return;
                }

                if (value)
                {
                    configuration.ProtectedVariables.Add(Name);
                }
                else
                {
                    configuration.ProtectedVariables.Remove(Name);
                }

                DeviceInfo.Instance.EditedConfiguationChanged(configuration);
                OnPropertyChanged();
            }
        }
    }
}
