/*
 * Sizes the control for the current UI culture, exposes its DataContext as the settings view
 * model, and handles two user events. A hyperlink click opens the axis function-block page for the
 * view model's logical axis id. Mouse entry looks up a help topic by a fixed key and sets it as
 * the contextual help keyword.
 */
#region using statements

using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
using TorvaZa.GarriTia.CCWHelpContext;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

#endregion using statements

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    /// <summary>
    /// Interaction logic for MotionAxisGeneralControl.xaml
    /// </summary>
    public partial class MotionAxisGeneralControl : UserControl
    {
        public MotionAxisGeneralControl()
        {
            InitializeComponent();

            // The current UI culture's LCID picks a layout adjustment. Cultures not matched below
            // keep the sizes set in XAML.
            switch (CultureInfo.CurrentUICulture.LCID)
            {
                case (int)LanguageCodeId.ZH_CN: // Chinese
                    this.MinHeight = 340;
                    break;
                case (int)LanguageCodeId.ES_ES: // Spanish
                    this.MinWidth = 550;
                    break;
            }


        }


        /// <summary>
        /// Gets the view model for the motion axis general settings.
        /// </summary>
        public MotionAxisGeneralConfigViewModel ViewModel
        {
            // The "as" cast yields null when DataContext is unset or of another type, so callers
            // must check for null.
            get { return DataContext as MotionAxisGeneralConfigViewModel; }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Without a view model there is no axis id to navigate to, so the click does nothing.
            if (ViewModel != null)
            {
                FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_FBAxis, ViewModel.LogicalFBAxisId);
            }
        }



        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Method signature cannot be changed for WPF event handler.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Method signature cannot be changed for WPF event handler.")]
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // update the contextual help.
            string topicAlias = HelpTopicProvider.Instance.GetTopic("MotionAxisGeneralControl");
            // The topic is looked up again on every mouse entry and then published as the active
            // help keyword.
            CCWHelpContextProvider.Instance.SetKeyword(topicAlias);
        }
    }
}
