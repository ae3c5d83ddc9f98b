namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// The settings that the LCD module and the remote LCD share: the push key, the backlight, the contrast,
    /// and whether the display shows the user's LCD variables instead of the diagnostic screen.
    /// </summary>
    [Serializable]
    public abstract class LCDSettingsObject : CIPObject
    {
        /// <summary>The lowest contrast.</summary>
        public const int ContrastMinimum = 0;

        /// <summary>The highest contrast.</summary>
        public const int ContrastMaximum = 10;

        /// <summary>The shortest backlight time, in seconds.</summary>
        public const int BacklightTimeMinimum = 1;

        /// <summary>The longest backlight time, in seconds.</summary>
        public const int BacklightTimeMaximum = 3600;

        protected LCDSettingsObject(Guid classGuid)
            : base(classGuid, 0)
        {
            BacklightMode = "On";
            BacklightTime = 60;
            Contrast = 5;
        }

        public bool EnablePushKey { get; set; }

        /// <summary>"On", "Off" or "Timed".</summary>
        public string BacklightMode { get; set; }

        public int BacklightTime { get; set; }

        public int Contrast { get; set; }

        /// <summary>True: the display shows the user's LCD variables; false: the diagnostic screen.</summary>
        public bool ShowLCDVariables { get; set; }
    }
}
