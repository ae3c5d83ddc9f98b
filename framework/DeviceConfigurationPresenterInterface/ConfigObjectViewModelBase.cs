namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Base of a page view model over the one configuration object of type T: the object is read from the
    /// configuration, and added to it when the page first changes a value.
    /// </summary>
    public abstract class ConfigObjectViewModelBase<T> : CCWViewModelBase where T : CIPObject, new()
    {
        /// <summary>
        /// The configuration object; null while the configuration holds none (the page shows the defaults).
        /// </summary>
        protected T Config { get; private set; }

        public override void UpdateDataObjects()
        {
            Config = DeviceInfo.Instance.FindObject<T>(o => true);
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Applies a change to the configuration object, adding it first when there is none.
        /// </summary>
        protected void Change(Action<T> edit)
        {
            if (Config == null)
            {
                Config = DeviceInfo.Instance.FindObject<T>(o => true);
                if (Config == null)
                {
                    Config = new T();
                    DeviceInfo.Instance.AddObject(Config);
                }
            }

            edit(Config);
            DeviceInfo.Instance.EditedConfiguationChanged(Config);
            OnPropertyChanged(string.Empty);
        }
    }
}
