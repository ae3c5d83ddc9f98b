namespace TorvaZa.GarriTia.DeviceConfigurationServiceInterface
{
    using System;

    /// <summary>
    /// The data of a change of a configuration object.
    /// </summary>
    public class NEOConfigChangedEventArgs : EventArgs
    {
    }
}
