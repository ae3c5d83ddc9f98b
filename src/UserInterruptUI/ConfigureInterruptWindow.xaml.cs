/*
 * Code-behind for the interrupt configuration dialog: it loads the XAML and, when the help button
 * is clicked, opens the help topic keyed "UserInterruptForm".
 */
using System.Windows;
using TorvaZa.GarriTia.Utilities;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UserInterruptUI
{
    /// <summary>
    /// Interaction logic for ConfigureInterruptWindow.xaml
    /// </summary>
    public partial class ConfigureInterruptWindow
    {
        #region Constructor

        public ConfigureInterruptWindow()
        {
            InitializeComponent();
        }

        #endregion Constructor

        private void Buttonhelp_OnClick(object sender, RoutedEventArgs e)
        {
            Utility.DisplayF1HelpTopic("UserInterruptForm");
        }
    }
}
