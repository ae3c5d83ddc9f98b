/*
 * Code-behind for a channel list user control. Mouse entry looks up a help topic for a fixed
 * module name and hands it to the help context provider as the keyword. A preview mouse-down on
 * the channel grid keeps the list to a single selected row, the one under the pointer. The list's
 * Loaded handler preselects the first row when the data context is an offline
 * UPModuleWithChannelsViewModel.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for OFModuleWithChannels.xaml
    /// </summary>
    public partial class OFModuleWithChannels : UserControl
    {
        public OFModuleWithChannels()
        {
            InitializeComponent();
        }

        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            const string moduleDisplayName = "2080-OF2"; 

            string keyword = HelpTopicProvider.Instance.GetTopic(moduleDisplayName);
            CCWHelpContextProvider.Instance.SetKeyword(keyword);
        }

        private void OFChannelsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Both lookups start from e.OriginalSource, the innermost element hit, not from the
            // sender.
            DependencyObject listViewItem = DependencyObjectUtility.GetVisualTreeParentOfType<ListViewItem>(e.OriginalSource as DependencyObject);
            DependencyObject listView = DependencyObjectUtility.GetVisualTreeParentOfType<ListView>(e.OriginalSource as DependencyObject);
            // The type test is false for null, so a press outside any ListView changes nothing,
            // while a press inside one that misses every row clears the selection.
            if (listView is ListView)
            {
                OFChannelsListViewControl.SelectedItems.Clear();
                ListViewItem item = listViewItem as ListViewItem;
                if (item != null)
                {
                    item.IsSelected = true;
                }
            }
        }

        private void OFChannelsListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            UPModuleWithChannelsViewModel viewModel = this.DataContext as UPModuleWithChannelsViewModel;

            if (viewModel != null && (!viewModel.IsOnline))
            {
                // Offline only, the first row is preselected; with no row containers nothing is
                // selected.
                DependencyObjectUtility.FindChildrenOfType<ListViewItem>(OFChannelsListViewControl).Take(1).ToList().ForEach(item => item.IsSelected = true);
            }
        }
    }
}
