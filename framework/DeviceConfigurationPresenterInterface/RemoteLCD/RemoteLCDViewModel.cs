namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RemoteLCD
{
    using System.Collections.Generic;
    using RA.CCW.Micro800.Globalization;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The remote LCD page: load the serial port settings, the boot message and its font size (the message is
    /// cut to the font's maximum length), the display time, and the settings every LCD has.
    /// </summary>
    public class RemoteLCDViewModel : LCDViewModelBase<RemoteLCDObject>
    {
        private static readonly int[] MaxLengths = { 96, 48, 24 };

        public RemoteLCDViewModel()
        {
            FontList = new List<string>
            {
                PresentationAndUIRes.RemoteLCD_CBM_FONT_Small,
                PresentationAndUIRes.RemoteLCD_CBM_FONT_Large,
                PresentationAndUIRes.RemoteLCD_CBM_FONT_ExtraLarge,
            };
        }

        /// <summary>
        /// The font sizes as shown (small, large, extra large).
        /// </summary>
        public List<string> FontList { get; private set; }

        public string ConnectionStatus
        {
            get { return IsOnline ? "Online" : "Offline"; }
        }

        public bool LoadSerialSettings
        {
            get { return Config != null && Config.LoadSerialSettings; }
            set { Edit(c => c.LoadSerialSettings != value, c => c.LoadSerialSettings = value); }
        }

        /// <summary>
        /// The boot message; a longer text is cut to BootMessageMaxLength.
        /// </summary>
        public string BootMessage
        {
            get
            {
                return Config == null ? string.Empty : Config.BootMessage;
            }

            set
            {
                string text = value ?? string.Empty;
                if (text.Length > BootMessageMaxLength)
                {
                    text = text.Substring(0, BootMessageMaxLength);
                }

                Edit(c => c.BootMessage != text, c => c.BootMessage = text);
            }
        }

        /// <summary>
        /// The font size as shown in FontList; a smaller font cuts the boot message to its maximum length.
        /// </summary>
        public string SelectedFont
        {
            get
            {
                return FontList[(int)FontSize];
            }

            set
            {
                int index = FontList.IndexOf(value);
                Edit(
                    c => index >= 0 && c.FontSize != (RemoteLCDFontSize)index,
                    c =>
                    {
                        c.FontSize = (RemoteLCDFontSize)index;
                        if (c.BootMessage.Length > MaxLengths[index])
                        {
                            c.BootMessage = c.BootMessage.Substring(0, MaxLengths[index]);
                        }
                    });
            }
        }

        /// <summary>
        /// The longest boot message the chosen font size can show.
        /// </summary>
        public int BootMessageMaxLength
        {
            get { return MaxLengths[(int)FontSize]; }
        }

        public string MessageLength
        {
            get { return BootMessage.Length + "/" + BootMessageMaxLength; }
        }

        /// <summary>
        /// How long the boot message is shown, in seconds; a negative value is not taken.
        /// </summary>
        public int DisplayTime
        {
            get { return Config == null ? new RemoteLCDObject().DisplayTime : Config.DisplayTime; }
            set { Edit(c => value >= 0 && c.DisplayTime != value, c => c.DisplayTime = value); }
        }

        private RemoteLCDFontSize FontSize
        {
            get { return Config == null ? RemoteLCDFontSize.Small : Config.FontSize; }
        }
    }
}
