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
            // Sizes are set after InitializeComponent so they override any minimums declared in
            // the XAML.
            InitializeComponent();
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;
            // Matches exact LCIDs only, so regional variants such as en-GB fall through to default
            // and keep the XAML minimums; longer translated labels need more room.
            switch (culture.LCID) {
                case 1033:
                    this.MinHeight = 340;
                    break;
                case 2052:
                    this.MinHeight = 360;
                    this.MinWidth = 610;
                    break;
                case 1031:
                    this.MinHeight = 380;
                    this.MinWidth = 600;
                    break;
                // Spanish (3082) raises only the height and keeps the width from the XAML.
                case 3082:
                    this.MinHeight = 390;
                    break;
                case 1036:
                    this.MinHeight = 390;
                    this.MinWidth = 600;
                    break;
                case 1040:
                case 1046:
                    this.MinHeight = 350;
                    this.MinWidth = 590;
                    break;
                default:
                    break;
            }

        }

        #region Event handler

        /// <summary>
        /// Runs on every hover, so context help follows whichever page the pointer last entered.
        /// </summary>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e) {
            string helpTopic = HelpTopicProvider.Instance.GetTopic("MotionAxisHomingControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }

        #endregion
    }
}
