/*
 * Builds a WPF user control whose minimum size depends on the UI language, and which points
 * context help at its own topic when the mouse enters it. The constructor loads the markup, then
 * widens MinWidth for some cultures. The mouse handler looks up a help topic by the class name and
 * sets it as the help keyword.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.VisualStudio.Shell;
using CCWHelpContext = TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    /// <summary>
    /// Interaction logic for MotionAxisDynamicsControl.xaml
    /// </summary>
    public partial class MotionAxisDynamicsControl : UserControl
    {
        /// <summary>
        /// Construct a new instance of <see cref="MotionAxisDynamicsControl"/>
        /// </summary>
        public MotionAxisDynamicsControl()
        {
            InitializeComponent();

            // The LCID is matched against LanguageCodeId values; a culture matching no case keeps
            // whatever MinWidth and MinHeight the control already has.
            int lcid = System.Globalization.CultureInfo.CurrentUICulture.LCID;
            switch (lcid)
            {
                case (int)LanguageCodeId.EN_US:
                    MinWidth = 565; 
                    break;
                // Only this culture also raises MinHeight.
                case (int)LanguageCodeId.ZH_CN:
                    MinWidth = 590;
                    MinHeight = 535;
                    break;
                case (int)LanguageCodeId.DE_DE:
                    MinWidth = 600; 
                    break;
                case (int)LanguageCodeId.ES_ES:
                    MinWidth = 600; 
                    break;
                case (int)LanguageCodeId.FR_FR:
                    MinWidth = 600; 
                    break;
                case (int)LanguageCodeId.IT_IT:
                    MinWidth = 580; 
                    break;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // typeof rather than GetType means a subclass still looks up this class's topic.
            string name = typeof(MotionAxisDynamicsControl).Name;
            string helpTopicName = CCWHelpContext.HelpTopicProvider.Instance.GetTopic(name);
            CCWHelpContext.CCWHelpContextProvider.Instance.SetKeyword(helpTopicName);
        }
    }
}
