namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RemoteLCD
{
    using System;
    using System.Collections.Generic;
    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The remote LCD page: load the serial port settings, push button, boot message and its font size (the
    /// message is cut to the font's maximum length), backlight, contrast and display time.
    /// </summary>
    public class RemoteLCDViewModel : CCWViewModelBase
    {
        private static readonly int[] MaxLengths = { 96, 48, 24 };

        private RemoteLCDObject config;

        public RemoteLCDViewModel()
        {
            BacklightModeItems = new List<string> { "On", "Off", "Timed" };
            FontList = new List<string>
            {
                PresentationAndUIRes.RemoteLCD_CBM_FONT_Small,
                PresentationAndUIRes.RemoteLCD_CBM_FONT_Large,
                PresentationAndUIRes.RemoteLCD_CBM_FONT_ExtraLarge,
            };
        }

        public List<string> BacklightModeItems { get; private set; }

        /// <summary>
        /// The font sizes as shown (small, large, extra large).
        /// </summary>
        public List<string> FontList { get; private set; }

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        public bool IsEditable
        {
            get { return !IsOnline; }
        }

        public string ConnectionStatus
        {
            get { return IsOnline ? "Online" : "Offline"; }
        }

        public bool LoadSerialSettings
        {
            get { return config != null && config.LoadSerialSettings; }
            set { Write(c => c.LoadSerialSettings != value, c => c.LoadSerialSettings = value); }
        }

        public bool EnablePushButton
        {
            get { return config != null && config.EnablePushButton; }
            set { Write(c => c.EnablePushButton != value, c => c.EnablePushButton = value); }
        }

        /// <summary>
        /// The boot message; a longer text is cut to BootMessageMaxLength.
        /// </summary>
        public string BootMessage
        {
            get
            {
                return config == null ? string.Empty : config.BootMessage;
            }

            set
            {
                string text = value ?? string.Empty;
                if (text.Length > BootMessageMaxLength)
                {
                    text = text.Substring(0, BootMessageMaxLength);
                }

                Write(c => c.BootMessage != text, c => c.BootMessage = text);
            }
        }

        /// <summary>
        /// The font size as shown in FontList.
        /// </summary>
        public string SelectedFont
        {
            get
            {
                return FontList[(int)(config == null ? RemoteLCDFontSize.Small : config.FontSize)];
            }

            set
            {
                int index = FontList.IndexOf(value);
                if (index < 0)
                {
                    return;
                }

                Write(
                    c => c.FontSize != (RemoteLCDFontSize)index,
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
            get { return MaxLengths[(int)(config == null ? RemoteLCDFontSize.Small : config.FontSize)]; }
        }

        public string MessageLength
        {
            get { return BootMessage.Length + "/" + BootMessageMaxLength; }
        }

        public string BacklightMode
        {
            get { return config == null ? null : config.BacklightMode; }
            set { Write(c => value != null && BacklightModeItems.Contains(value) && c.BacklightMode != value, c => c.BacklightMode = value); }
        }

        public int BacklightTime
        {
            get { return config == null ? RemoteLCDObject.BacklightTimeMinimum : config.BacklightTime; }
            set { Write(c => value >= RemoteLCDObject.BacklightTimeMinimum && value <= RemoteLCDObject.BacklightTimeMaximum && c.BacklightTime != value, c => c.BacklightTime = value); }
        }

        public string BacklightTimeRange
        {
            get { return "(" + RemoteLCDObject.BacklightTimeMinimum + " - " + RemoteLCDObject.BacklightTimeMaximum + " s)"; }
        }

        public int Contrast
        {
            get { return config == null ? RemoteLCDObject.ContrastMinimum : config.Contrast; }
            set { Write(c => value >= ContrastMinimum && value <= ContrastMaximum && c.Contrast != value, c => c.Contrast = value); }
        }

        public int ContrastMinimum
        {
            get { return RemoteLCDObject.ContrastMinimum; }
        }

        public int ContrastMaximum
        {
            get { return RemoteLCDObject.ContrastMaximum; }
        }

        /// <summary>
        /// How long the boot message is shown, in seconds; a negative value is not taken.
        /// </summary>
        public int DisplayTime
        {
            get { return config == null ? 0 : config.DisplayTime; }
            set { Write(c => value >= 0 && c.DisplayTime != value, c => c.DisplayTime = value); }
        }

        /// <summary>
        /// Whether the project's controller firmware is revision 8 or later (the page is taller from then on).
        /// </summary>
        public bool IsProjectVersionR8
        {
            get
            {
                ControllerObject controller = DeviceInfo.Instance.Controller;
                return controller != null && controller.FWOSRevision != null && controller.FWOSRevision.MajorRev >= 8;
            }
        }

        public override void UpdateDataObjects()
        {
            config = DeviceInfo.Instance.FindObject<RemoteLCDObject>(SuperTDBConstants.GUID_RemoteLCD);
            OnPropertyChanged(string.Empty);
        }

        private void Write(Func<RemoteLCDObject, bool> differs, Action<RemoteLCDObject> write)
        {
            if (IsOnline)
            {
                return;
            }

            if (config == null)
            {
                config = DeviceInfo.Instance.FindObject<RemoteLCDObject>(SuperTDBConstants.GUID_RemoteLCD);
                if (config == null)
                {
                    config = new RemoteLCDObject();
                    DeviceInfo.Instance.AddObject(config);
                }
            }

            if (!differs(config))
            {
                return;
            }

            write(config);
            DeviceInfo.Instance.EditedConfiguationChanged(config);
            OnPropertyChanged(string.Empty);
        }
    }
}
