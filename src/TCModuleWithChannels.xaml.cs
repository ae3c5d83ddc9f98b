/*
 * Code-behind for a user control built around TCChannelsListViewControl. Entering the control with
 * the mouse resolves a help topic from a fixed module name and sets it as the help keyword. Clicks
 * inside the list are caught in the preview phase to keep a single row selected. On load the first
 * row is selected, but only when the data context is an offline UPModuleWithChannelsViewModel.
 */
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.CCWUtilities;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for TCModuleWithChannels.xaml
    /// </summary>
    public partial class TCModuleWithChannels : UserControl
    {
        public TCModuleWithChannels()
        {
            InitializeComponent();
        }

        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {           
            const string moduleDisplayName = "2080-TC2"; 

            string keyword = HelpTopicProvider.Instance.GetTopic(moduleDisplayName);
            CCWHelpContextProvider.Instance.SetKeyword(keyword);
        }

        private void TCChannelsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // e.OriginalSource is the deepest element hit, often something inside a cell, so both
            // searches begin there rather than at sender.
            DependencyObject listViewItem = DependencyObjectUtility.GetVisualTreeParentOfType<ListViewItem>(e.OriginalSource as DependencyObject);
            DependencyObject listView = DependencyObjectUtility.GetVisualTreeParentOfType<ListView>(e.OriginalSource as DependencyObject);
            if (listView is ListView)
            {
                TCChannelsListViewControl.SelectedItems.Clear();
                ListViewItem item = listViewItem as ListViewItem;
                // A press inside the list that is not on a row finds no ListViewItem, so the
                // selection is left empty.
                if (item != null)
                {
                    item.IsSelected = true;
                }
            }
        }

        private void TCChannelsListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            UPModuleWithChannelsViewModel viewModel = this.DataContext as UPModuleWithChannelsViewModel;

            if (viewModel != null && (!viewModel.IsOnline))
            {
                // Offline the first row container is selected; if none exists yet, nothing is
                // selected.
                DependencyObjectUtility.FindChildrenOfType<ListViewItem>(TCChannelsListViewControl).Take(1).ToList().ForEach(item => item.IsSelected = true);
            }
        }
    }
}
