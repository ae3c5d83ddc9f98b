namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The settings of the remote LCD: the serial port settings it loads, the push button, the boot message
    /// and its font size, the backlight, the contrast and the display time.
    /// </summary>
    public class RemoteLCDObject : CIPObject
    {
        /// <summary>The lowest contrast.</summary>
        public const int ContrastMinimum = 0;

        /// <summary>The highest contrast.</summary>
        public const int ContrastMaximum = 10;

        /// <summary>The shortest backlight time, in seconds.</summary>
        public const int BacklightTimeMinimum = 1;

        /// <summary>The longest backlight time, in seconds.</summary>
        public const int BacklightTimeMaximum = 3600;

        public RemoteLCDObject()
            : base(SuperTDBConstants.GUID_RemoteLCD, 0)
        {
            BootMessage = string.Empty;
            FontSize = RemoteLCDFontSize.Small;
            BacklightMode = "On";
            BacklightTime = 60;
            Contrast = 5;
            DisplayTime = 5;
        }

        public bool LoadSerialSettings { get; set; }

        public bool EnablePushButton { get; set; }

        public string BootMessage { get; set; }

        public RemoteLCDFontSize FontSize { get; set; }

        /// <summary>"On", "Off" or "Timed".</summary>
        public string BacklightMode { get; set; }

        public int BacklightTime { get; set; }

        public int Contrast { get; set; }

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
