namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    using TorvaZa.GarriTia.InfoModelBase;

    /// <summary>
    /// The configuration of the open controller project: the controller and its configuration objects.
    /// </summary>
    public class DeviceInfo : IDeviceInfo
    {
        private readonly List<CIPObject> objects = new List<CIPObject>();

        static DeviceInfo()
        {
            Instance = new DeviceInfo();
        }

        private DeviceInfo()
        {
        }

        public static DeviceInfo Instance { get; private set; }

        /// <summary>
        /// Raised when the whole configuration was replaced (a project was opened, or undo/redo restored it).
        /// </summary>
        public event EventHandler ConfigurationRefreshed;

        /// <summary>
        /// Raised when a page changed one object of the configuration; the sender is the changed object.
        /// </summary>
        public event EventHandler EditedConfigurationChanged;

        public ControllerObject Controller { get; private set; }

        public IEnumerable<CIPObject> Objects
        {
            get { return objects; }
        }

        public bool IsModified { get; private set; }

        /// <summary>
        /// Replaces the configuration with that of another project state and tells every page to read it again.
        /// </summary>
        public void SetConfiguration(ControllerObject controller, IEnumerable<CIPObject> configurationObjects)
        {
            Controller = controller;
            objects.Clear();
            objects.AddRange(configurationObjects);
            IsModified = false;
            ConfigurationRefreshed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the controller and every configuration object into the project file <paramref name="path"/>.
        /// </summary>
        public void Save(string path)
        {
            using (FileStream stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, new object[] { Controller, objects.ToArray() });
            }
        }

        /// <summary>
        /// Reads the project file <paramref name="path"/> written by <see cref="Save"/> and makes it the configuration.
        /// </summary>
        public void Open(string path)
        {
            object[] project;
            using (FileStream stream = File.OpenRead(path))
            {
                project = (object[])new BinaryFormatter().Deserialize(stream);
            }

            SetConfiguration((ControllerObject)project[0], (CIPObject[])project[1]);
        }

        public void AddObject(CIPObject configurationObject)
        {
            objects.Add(configurationObject);
        }

        /// <summary>
        /// Takes an object out of the configuration (e.g. the module of a slot that is emptied).
        /// </summary>
        public void RemoveObject(CIPObject configurationObject)
        {
            objects.Remove(configurationObject);
        }

        public object FindObject(Guid classGuid, ushort instance)
        {
            return objects.FirstOrDefault(o => o.ClassGuid == classGuid && o.Instance == instance);
        }

        public T FindObject<T>(Guid classGuid) where T : class
        {
            return objects.OfType<T>().FirstOrDefault(o => ((CIPObject)(object)o).ClassGuid == classGuid);
        }

        public T FindObject<T>(Func<T, bool> predicate) where T : class
        {
            return objects.OfType<T>().FirstOrDefault(predicate);
        }

        /// <summary>
        /// Marks the configuration as modified after a page changed an object of it.
        /// </summary>
        public void EditedConfiguationChanged(object changedObject)
        {
            IsModified = true;
            EditedConfigurationChanged?.Invoke(changedObject, EventArgs.Empty);
        }
    }
}
