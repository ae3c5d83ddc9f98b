namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Runtime.CompilerServices;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// Base of the view models of the sections of the DNP3 slave page: each reads and writes the DNP3 slave object.
    /// </summary>
    public abstract class DNP3SlaveSectionViewModel : CCWViewModelBase
    {
        /// <summary>
        /// The DNP3 slave object; null when the configuration has none.
        /// </summary>
        protected DNP3SlaveObject Slave { get; private set; }

        /// <summary>
        /// Takes the slave object (again, e.g. after undo/redo) and refreshes every property.
        /// </summary>
        public void Load(DNP3SlaveObject slave)
        {
            Slave = slave;
            OnPropertyChanged(string.Empty);
            OnSlaveLoaded();
        }

        /// <summary>
        /// Called after the slave object was taken; a section with sub view models refreshes them here.
        /// </summary>
        protected virtual void OnSlaveLoaded()
        {
        }

        /// <summary>
        /// Writes a changed value to the slave object and marks the configuration as edited.
        /// </summary>
        protected void Change<T>(T value, T current, Action<T> write, [CallerMemberName] string propertyName = null)
        {
            if (Slave == null || Equals(value, current))
            {
                return;
            }

            write(value);
            DeviceInfo.Instance.EditedConfiguationChanged(Slave);
            OnPropertyChanged(propertyName);
        }
    }
}
