/*
 * Code-behind for the homing control: after the XAML layout loads, it sets minimum width and
 * height from the current UI culture's locale ID. On mouse entry, it sets a help keyword for this
 * control through the help context provider.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI {
    using System.Windows.Input;
    using TorvaZa.GarriTia.CCWHelpContext;

    /// <summary>
    /// Interaction logic for MotionAxisHomingControl.xaml
    /// </summary>
    public partial class MotionAxisHomingControl {

        /// <summary>
        /// Initializes a new instance of the <see cref="MotionAxisHomingControl"/> class.
        /// </summary>
        public MotionAxisHomingControl() {
            // Runs before the sizing below, so these culture-based minimums override any values
            // the XAML sets.
            InitializeComponent();
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;
            // Only the LCID is matched; an unlisted culture keeps its existing MinHeight and
            // MinWidth. EN_US and ES_ES change only the height.
            switch (culture.LCID) {
                case (int)LanguageCodeId.EN_US:
                    this.MinHeight = 340;
                    break;
                case (int)LanguageCodeId.ZH_CN:
                    this.MinHeight = 360;
                    this.MinWidth = 610;
                    break;
                case (int)LanguageCodeId.DE_DE:
                    this.MinHeight = 380;
                    this.MinWidth = 600;
                    break;
                case (int)LanguageCodeId.ES_ES:
                    this.MinHeight = 390;
                    break;
                case (int)LanguageCodeId.FR_FR:
                    this.MinHeight = 390;
                    this.MinWidth = 600;
                    break;
                case (int)LanguageCodeId.IT_IT:
                // Falls through to share the IT_IT sizes, giving 350 by 590.
                case 1046:
                    this.MinHeight = 350;
                    this.MinWidth = 590;
                    break;
                default:
                    break;
            }

        }

        #region Event handler

        private void OnMouseEnterHandler(object sender, MouseEventArgs e) {
            // Looks up the help topic by the fixed key "MotionAxisHomingControl" instead of
            // passing a literal keyword.
            string helpTopic = HelpTopicProvider.Instance.GetTopic("MotionAxisHomingControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }

        #endregion
    }
}
