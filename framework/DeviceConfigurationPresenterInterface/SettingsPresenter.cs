namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Drawing;
    using RA.CCW.UI.Framework;

    /// <summary>
    /// Presents the user's display settings: the background colour of a cell and of every other row of a grid.
    /// </summary>
    public class SettingsPresenter : PresenterBase
    {
        private Color defCellBgColor = SystemColors.Window;
        private Color altRowColor1 = Color.FromArgb(192, 214, 233);

        static SettingsPresenter()
        {
            Instance = new SettingsPresenter();
        }

        private SettingsPresenter()
        {
            DefCellBgColorProp = new PropDescriptor<Color>(this, "Default Cell Background", () => defCellBgColor, v => defCellBgColor = v);
            AltRowColor1Prop = new PropDescriptor<Color>(this, "Alternate Row Background", () => altRowColor1, v => altRowColor1 = v);
        }

        public static SettingsPresenter Instance { get; private set; }

        public PropDescriptor<Color> DefCellBgColorProp { get; private set; }

        public PropDescriptor<Color> AltRowColor1Prop { get; private set; }
    }
}
