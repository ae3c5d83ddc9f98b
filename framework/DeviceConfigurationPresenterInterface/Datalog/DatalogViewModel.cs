namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Datalog
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// View model of the data log page: the data sets, the variables of the selected set, and the project
    /// variables that can be dragged onto a set.
    /// </summary>
    public class DatalogViewModel : CCWViewModelBase
    {
        /// <summary>
        /// Data format of a dragged variable.
        /// </summary>
        public const string DragFormat = "myFormat";

        private const int DataSetCount = 10;
        private const int MaxVariablesPerSet = 128;

        private DataSetConfiguration configuration;
        private DataSetEntry selectedDataSet;
        private string selectedVariable;

        public DatalogViewModel()
        {
            DataSetList = new ObservableCollection<DataSetEntry>();
            DataSetVariables = new ObservableCollection<string>();
            VariableList = new ObservableCollection<string>();
        }

        public delegate void dlgOnBuildDone();

        /// <summary>
        /// Raised after a build of the project, so that the grids show the variables again.
        /// </summary>
        public event dlgOnBuildDone evtOnBuildDone;

        public ObservableCollection<DataSetEntry> DataSetList { get; private set; }

        /// <summary>
        /// The variables of the selected data set.
        /// </summary>
        public ObservableCollection<string> DataSetVariables { get; private set; }

        /// <summary>
        /// The global variables of the project that may be logged.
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

        public string SelectedVariable
        {
            get { return selectedVariable; }
            set { SetProperty(ref selectedVariable, value); }
        }

        /// <summary>
        /// Data log files may be deleted only while the controller is in program mode.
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
            configuration = DataSetConfiguration.FindOrCreate(DataSetConfiguration.DatalogClassId, "DataSet", DataSetCount, MaxVariablesPerSet);
            string selectedName = selectedDataSet == null ? null : selectedDataSet.Name;
            DataSetList.Clear();
            foreach (DataSetEntry entry in configuration.DataSets)
            {
                DataSetList.Add(entry);
            }

            VariableList.Clear();
            foreach (string variable in Micro800Utility.GlobalVariables)
            {
                VariableList.Add(variable);
            }

            selectedDataSet = DataSetList.FirstOrDefault(d => d.Name == selectedName);
            OnPropertyChanged(nameof(SelectedDataSet));
            RefreshDataSetVariables();
        }

        /// <summary>
        /// Tells the page that a build finished.
        /// </summary>
        public void NotifyBuildDone()
        {
            evtOnBuildDone?.Invoke();
        }

        public bool IsVariableLimitReached()
        {
            return selectedDataSet != null && configuration != null && selectedDataSet.Variables.Count >= configuration.MaxVariablesPerSet;
        }

        /// <summary>
        /// Adds the selected variable to the data set <paramref name="dataSetItem"/>.
        /// </summary>
        public void DropVariables(object dataSetItem)
        {
            var target = dataSetItem as DataSetEntry;
            if (target == null || string.IsNullOrEmpty(selectedVariable) || target.Variables.Contains(selectedVariable)
                || (configuration != null && target.Variables.Count >= configuration.MaxVariablesPerSet))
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

        private void RefreshDataSetVariables()
        {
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
