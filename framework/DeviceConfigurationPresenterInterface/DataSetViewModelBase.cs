namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Base of the data log and recipe page view models: the data sets, the variables of the selected set, and the
    /// project variables that can be dragged onto a set.
    /// </summary>
    public abstract class DataSetViewModelBase : CCWViewModelBase
    {
        /// <summary>
        /// Data format of a dragged variable.
        /// </summary>
        public const string DragFormat = "myFormat";

        private const int DataSetCount = 10;
        private const int MaxVariablesPerSet = 128;

        private readonly Guid classId;
        private readonly string setName;
        private DataSetConfiguration configuration;
        private DataSetEntry selectedDataSet;
        private string selectedVariable;
        private string selectedSetVariable;

        protected DataSetViewModelBase(Guid classId, string setName)
        {
            this.classId = classId;
            this.setName = setName;
            DataSetList = new ObservableCollection<DataSetEntry>();
            DataSetVariables = new ObservableCollection<string>();
            VariableList = new ObservableCollection<string>();
            AddDataSetCommand = new RelayCommand(AddDataSet, () => IsViewEditable && configuration != null && DataSetList.Count < configuration.MaxDataSets);
            RemoveDataSetCommand = new RelayCommand(RemoveDataSet, () => IsViewEditable && selectedDataSet != null);
            RemoveVariableCommand = new RelayCommand(RemoveVariable, () => IsViewEditable && selectedDataSet != null && selectedSetVariable != null);
            CCWSingleton.Instance.GetCCWBridgeManager().Subscribe(CCWBridgeManagerConstants.CCWProjectBuilt, NotifyBuildDone);
        }

        public delegate void dlgOnBuildDone();

        /// <summary>
        /// Raised after a build of the project, so that the grids show the variables again.
        /// </summary>
        public event dlgOnBuildDone evtOnBuildDone;

        public RelayCommand AddDataSetCommand { get; private set; }

        public RelayCommand RemoveDataSetCommand { get; private set; }

        /// <summary>
        /// Removes <see cref="SelectedSetVariable"/> from the selected data set.
        /// </summary>
        public RelayCommand RemoveVariableCommand { get; private set; }

        public ObservableCollection<DataSetEntry> DataSetList { get; private set; }

        /// <summary>
        /// The variables of the selected data set.
        /// </summary>
        public ObservableCollection<string> DataSetVariables { get; private set; }

        /// <summary>
        /// The global variables of the project that may be put in a set.
        /// </summary>
        public ObservableCollection<string> VariableList { get; private set; }

        public DataSetEntry SelectedDataSet
        {
            get
            {
                return selectedDataSet;
            }

            set
            {
                if (SetProperty(ref selectedDataSet, value))
                {
                    RefreshDataSetVariables();
                }
            }
        }

        /// <summary>
        /// The variable chosen in the list of the selected data set.
        /// </summary>
        public string SelectedSetVariable
        {
            get
            {
                return selectedSetVariable;
            }

            set
            {
                SetProperty(ref selectedSetVariable, value);
                RemoveVariableCommand.RaiseCanExecuteChanged();
            }
        }

        public string SelectedVariable
        {
            get { return selectedVariable; }
            set { SetProperty(ref selectedVariable, value); }
        }

        /// <summary>
        /// Files may be deleted (and recipes downloaded) only while the controller is in program mode.
        /// </summary>
        public bool IsProgramMode
        {
            get { return !ConnectedController.Instance.IsRunMode; }
        }

        /// <summary>
        /// The data sets may be edited only while the controller is not online.
        /// </summary>
        public bool IsViewEditable
        {
            get { return !ConnectedController.Instance.IsOnline; }
        }

        public override void UpdateDataObjects()
        {
            configuration = DataSetConfiguration.FindOrCreate(classId, setName, DataSetCount, MaxVariablesPerSet);
            string selectedName = selectedDataSet == null ? null : selectedDataSet.Name;
            DataSetList.Clear();
            foreach (DataSetEntry entry in configuration.DataSets)
            {
                DataSetList.Add(entry);
            }

            RefreshVariableList();
            selectedDataSet = DataSetList.FirstOrDefault(d => d.Name == selectedName);
            OnPropertyChanged(nameof(SelectedDataSet));
            RefreshDataSetVariables();
        }

        /// <summary>
        /// After a build of the project: reads the variables again and tells the page.
        /// </summary>
        public void NotifyBuildDone()
        {
            RefreshVariableList();
            evtOnBuildDone?.Invoke();
        }

        public override void CleanUp()
        {
            CCWSingleton.Instance.GetCCWBridgeManager().Unsubscribe(CCWBridgeManagerConstants.CCWProjectBuilt, NotifyBuildDone);
        }

        /// <summary>
        /// Whether the data set <paramref name="dataSetItem"/> (where a variable is dropped) holds as many variables as
        /// a set may.
        /// </summary>
        public bool IsVariableLimitReached(object dataSetItem)
        {
            var target = dataSetItem as DataSetEntry;
            return target != null && configuration != null && target.Variables.Count >= configuration.MaxVariablesPerSet;
        }

        /// <summary>
        /// Adds the selected variable to the data set <paramref name="dataSetItem"/>.
        /// </summary>
        public void DropVariables(object dataSetItem)
        {
            var target = dataSetItem as DataSetEntry;
            if (target == null || string.IsNullOrEmpty(selectedVariable) || target.Variables.Contains(selectedVariable) || IsVariableLimitReached(target))
            {
                return;
            }

            target.AddVariable(selectedVariable);
            DeviceInfo.Instance.EditedConfiguationChanged(configuration);
            RefreshDataSetVariables();
        }

        /// <summary>
        /// The drag data of the selected variable, in format <see cref="DragFormat"/>; null when none is selected.
        /// </summary>
        public System.Windows.DataObject DragVariables()
        {
            return string.IsNullOrEmpty(selectedVariable) ? null : new System.Windows.DataObject(DragFormat, selectedVariable);
        }

        private void AddDataSet()
        {
            DataSetEntry entry = configuration.AddDataSet();
            if (entry != null)
            {
                DeviceInfo.Instance.EditedConfiguationChanged(configuration);
                DataSetList.Add(entry);
                SelectedDataSet = entry;
            }
        }

        private void RemoveDataSet()
        {
            configuration.DataSets.Remove(selectedDataSet);
            DeviceInfo.Instance.EditedConfiguationChanged(configuration);
            DataSetList.Remove(selectedDataSet);
            SelectedDataSet = DataSetList.FirstOrDefault();
        }

        private void RemoveVariable()
        {
            if (selectedDataSet.RemoveVariable(selectedSetVariable))
            {
                DeviceInfo.Instance.EditedConfiguationChanged(configuration);
                RefreshDataSetVariables();
            }
        }

        private void RefreshVariableList()
        {
            VariableList.Clear();
            foreach (string variable in Micro800Utility.GlobalVariables)
            {
                VariableList.Add(variable);
            }
        }

        private void RefreshDataSetVariables()
        {
            AddDataSetCommand?.RaiseCanExecuteChanged();
            RemoveDataSetCommand?.RaiseCanExecuteChanged();
            DataSetVariables.Clear();
            if (selectedDataSet != null)
            {
                foreach (string variable in selectedDataSet.Variables)
                {
                    DataSetVariables.Add(variable);
                }
            }
        }
    }
}
