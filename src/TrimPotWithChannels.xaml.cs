/*
 * Code-behind for the trim pot channel page. Typed input into its text boxes is filtered to
 * digits, mouse entry sets the help keyword resolved for a fixed module name, and a preview
 * mouse-down keeps a single row of the channel list selected. On load and on leaving either limit
 * box, work happens only when the data context is an offline UPModuleWithChannelsViewModel: the
 * first row is preselected, or UpdateDataObjects is called.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for TrimPotWithChannels.xaml
    /// </summary>
    public partial class TrimPotWithChannels : UserControl
    {
        public TrimPotWithChannels()
        {
            InitializeComponent();
        }

        private void Textbox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Empty text is rejected too, so only non-empty, all-digit text reaches the box.
            if (string.IsNullOrEmpty(e.Text))
            {
                e.Handled = true;
            }
            else
            {
                // The pattern matches any non-digit anywhere in the text: "42" passes, while "4a",
                // "-" or "." is blocked, so signs and decimal points can't be typed.
                Regex regex = new Regex("[^0-9]+");
                e.Handled = regex.IsMatch(e.Text);
            }
        }

        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {   
            const string moduleDisplayName = "2080-TRIMPOT6"; 

            string keyword = HelpTopicProvider.Instance.GetTopic(moduleDisplayName);
            CCWHelpContextProvider.Instance.SetKeyword(keyword);
        }

        private void TrimPotChannelsItemGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {          
           DependencyObject listViewItem = DependencyObjectUtility.GetVisualTreeParentOfType<ListViewItem>(e.OriginalSource as DependencyObject);
           DependencyObject listView = DependencyObjectUtility.GetVisualTreeParentOfType<ListView>(e.OriginalSource as DependencyObject);
            if (listView is ListView)
            {
                // Here every row container found under the clicked ListView is deselected one by
                // one, instead of clearing SelectedItems on a named list as the other channel
                // pages do.
                foreach (ListViewItem item in DependencyObjectUtility.FindChildrenOfType<ListViewItem>(listView))
                {
                    item.IsSelected = false;
                }

                ListViewItem clickedItem = listViewItem as ListViewItem;
                if (clickedItem != null)
                {
                    clickedItem.IsSelected = true;
                }
            }
        }

        private void TrimPotChannelsListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            UPModuleWithChannelsViewModel viewModel = this.DataContext as UPModuleWithChannelsViewModel;

            if (viewModel != null && (!viewModel.IsOnline))
            {
                // Offline the first channel row starts selected; nothing is selected when no row
                // container exists.
                DependencyObjectUtility.FindChildrenOfType<ListViewItem>(TrimPotChannelsListViewControl).Take(1).ToList().ForEach(item => item.IsSelected = true);
            }
        }

        /// <summary>
        /// Both limit text boxes share this handler; leaving either one reads the data objects
        /// again, so a value the view model did not take shows the configured one.
        /// </summary>
        private void LowerAndUpperLimitTextbox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // A data context of another type, or none, skips the update just as online does.
            UPModuleWithChannelsViewModel viewModel = this.DataContext as UPModuleWithChannelsViewModel;

            if (viewModel != null && (!viewModel.IsOnline))
            {
                // Offline only; online, leaving a limit field changes nothing here.
                viewModel.UpdateDataObjects();
            }
        }
    }
}
