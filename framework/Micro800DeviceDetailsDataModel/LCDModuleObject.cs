namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The settings of the LCD module of a Micro810: whether it is attached, and the settings every LCD has.
    /// </summary>
    [Serializable]
    public class LCDModuleObject : LCDSettingsObject
    {
        public LCDModuleObject()
            : base(SuperTDBConstants.GUID_LCDModule)
        {
            IsAttached = true;
        }

        public bool IsAttached { get; set; }
    }
}
