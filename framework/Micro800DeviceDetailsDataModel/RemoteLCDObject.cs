namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The settings of the remote LCD: the serial port settings it loads, the boot message and its font size,
    /// the display time, and the settings every LCD has (EnablePushKey is its push button).
    /// </summary>
    [Serializable]
    public class RemoteLCDObject : LCDSettingsObject
    {
        public RemoteLCDObject()
            : base(SuperTDBConstants.GUID_RemoteLCD)
        {
            BootMessage = string.Empty;
            FontSize = RemoteLCDFontSize.Small;
            DisplayTime = 5;
        }

        public bool LoadSerialSettings { get; set; }

        public string BootMessage { get; set; }

        public RemoteLCDFontSize FontSize { get; set; }

        /// <summary>How long the boot message is shown, in seconds.</summary>
        public int DisplayTime { get; set; }
    }

    /// <summary>
    /// The font sizes of the remote LCD's boot message.
    /// </summary>
    public enum RemoteLCDFontSize
    {
        Small,
        Large,
        ExtraLarge
    }
}
