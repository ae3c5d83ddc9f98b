namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The settings of the LCD module of a Micro810: whether it is attached, the push key, the backlight,
    /// the contrast, and when the program is loaded from the memory module.
    /// </summary>
    public class LCDModuleObject : CIPObject
    {
        /// <summary>The lowest contrast.</summary>
        public const int ContrastMinimum = 0;

        /// <summary>The highest contrast.</summary>
        public const int ContrastMaximum = 10;

        /// <summary>The shortest backlight time, in seconds.</summary>
        public const int BacklightTimeMinimum = 1;

        /// <summary>The longest backlight time, in seconds.</summary>
        public const int BacklightTimeMaximum = 3600;

        public LCDModuleObject()
            : base(SuperTDBConstants.GUID_LCDModule, 0)
        {
            IsAttached = true;
            BacklightMode = "On";
            BacklightTime = 60;
            Contrast = 5;
            LoadMemoryModuleMode = "Never";
        }

        public bool IsAttached { get; set; }

        public bool EnablePushKey { get; set; }

        /// <summary>"On", "Off" or "Timed".</summary>
        public string BacklightMode { get; set; }

        public int BacklightTime { get; set; }

        public int Contrast { get; set; }

        /// <summary>When the program is loaded from the memory module: "Never", "On power up", "On error".</summary>
        public string LoadMemoryModuleMode { get; set; }
    }
}
