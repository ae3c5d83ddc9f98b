namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The setting of the controller's USB port.
    /// </summary>
    [Serializable]
    public class USBPortConfigObject : CIPObject
    {
        public USBPortConfigObject()
            : base(SuperTDBConstants.GUID_USBPortConfig, 1)
        {
            IsEnabled = true;
        }

        public bool IsEnabled { get; set; }
    }
}
