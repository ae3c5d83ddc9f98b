namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// The data sets of a data log or of the recipes: each set has a name and the variables it holds.
    /// </summary>
    [Serializable]
    public class DataSetConfiguration : CIPObject
    {
        /// <summary>
        /// Class of the data log configuration.
        /// </summary>
        public static readonly Guid DatalogClassId = new Guid("9f3a6c41-2d7b-4e0a-8b15-6e2f1c9d4a01");

        /// <summary>
        /// Class of the recipe configuration.
        /// </summary>
        public static readonly Guid RecipeClassId = new Guid("9f3a6c41-2d7b-4e0a-8b15-6e2f1c9d4a02");

        private readonly string setNamePrefix;

        public DataSetConfiguration(Guid classId, string setNamePrefix, int setCount, int maxVariablesPerSet)
            : base(classId, 1)
        {
            this.setNamePrefix = setNamePrefix;
            MaxDataSets = setCount;
            MaxVariablesPerSet = maxVariablesPerSet;
            DataSets = new List<DataSetEntry>();
        }

        public int MaxDataSets { get; private set; }

        public int MaxVariablesPerSet { get; private set; }

        public List<DataSetEntry> DataSets { get; private set; }

        /// <summary>
        /// Adds a set named after the lowest free number; null when the configuration holds <see cref="MaxDataSets"/> sets.
        /// </summary>
        public DataSetEntry AddDataSet()
        {
            if (DataSets.Count >= MaxDataSets)
            {
                return null;
            }

            int number = 1;
            while (DataSets.Exists(d => d.Name == setNamePrefix + number))
            {
                number++;
            }

            var entry = new DataSetEntry(setNamePrefix + number);
            DataSets.Add(entry);
            return entry;
        }

        /// <summary>
        /// Finds the configuration of <paramref name="classId"/> in the project, adding an empty one when there is none.
        /// </summary>
        public static DataSetConfiguration FindOrCreate(Guid classId, string setNamePrefix, int setCount, int maxVariablesPerSet)
        {
            DataSetConfiguration configuration = DeviceInfo.Instance.FindObject<DataSetConfiguration>(classId);
            if (configuration == null)
            {
                configuration = new DataSetConfiguration(classId, setNamePrefix, setCount, maxVariablesPerSet);
                DeviceInfo.Instance.AddObject(configuration);
            }

            return configuration;
        }
    }

    /// <summary>
    /// One data set: its name and the names of its variables.
    /// </summary>
    [Serializable]
    public class DataSetEntry : INotifyPropertyChanged
    {
        private readonly List<string> variables = new List<string>();

        public DataSetEntry(string name)
        {
            Name = name;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        public IList<string> Variables
        {
            get { return variables.AsReadOnly(); }
        }

        public int VariableCount
        {
            get { return variables.Count; }
        }

        public bool RemoveVariable(string variable)
        {
            if (!variables.Remove(variable))
            {
                return false;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(VariableCount)));
            return true;
        }

        /// <summary>
        /// Adds a variable that the set does not hold yet. Returns false when it holds it already.
        /// </summary>
        public bool AddVariable(string variable)
        {
            if (variables.Contains(variable))
            {
                return false;
            }

            variables.Add(variable);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(VariableCount)));
            return true;
        }
    }
}
