namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RealTimeClockUI
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Provides an interface to specify real time clock details.
    /// </summary>
    public partial class RealTimeClockControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the RealTimeClockControl class.
        /// </summary>
        public RealTimeClockControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles mouse hover events
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">event data</param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The keyword is this control's class name; the help provider maps it to a topic, so
            // renaming the class does not change the topic looked up here.
            string helpKeyWord = "RealTimeClockControl";
            string helpTopic = TorvaZa.GarriTia.CCWHelpContext.HelpTopicProvider.Instance.GetTopic(helpKeyWord);
            // Runs on every mouse entry, so the help context follows whichever page the pointer
            // last entered.
            TorvaZa.GarriTia.CCWHelpContext.CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }
    }
}
