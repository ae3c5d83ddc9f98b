/*
 * Code-behind for the page holding RTDChannelsListViewControl. Mouse entry passes a fixed module
 * name to HelpTopicProvider and sets the returned topic as the help keyword. A tunneling
 * mouse-down on the grid clears the list's selection and selects only the row under the pointer.
 * When the list loads with an offline UPModuleWithChannelsViewModel as data context, its first row
 * is selected.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for RTDModuleWithChannels.xaml
    /// </summary>
    public partial class RTDModuleWithChannels : UserControl
    {
        public RTDModuleWithChannels()
        {
            InitializeComponent();
        }

        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {           
            // This is the key given to GetTopic, and its result is passed to SetKeyword unchanged.
            const string moduleDisplayName = "2080-RTD2"; 

            string keyword = HelpTopicProvider.Instance.GetTopic(moduleDisplayName);
            CCWHelpContextProvider.Instance.SetKeyword(keyword);
        }

        private void RTDChannelsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject listViewItem = DependencyObjectUtility.GetVisualTreeParentOfType<ListViewItem>(e.OriginalSource as DependencyObject);
            DependencyObject listView = DependencyObjectUtility.GetVisualTreeParentOfType<ListView>(e.OriginalSource as DependencyObject);
            if (listView is ListView)
            {
                // Clearing before selecting leaves at most one selected row, and e.Handled stays
                // unset, so the ListView still receives the press after this preview handler.
                RTDChannelsListViewControl.SelectedItems.Clear();
                ListViewItem item = listViewItem as ListViewItem;
                if (item != null)
                {
                    item.IsSelected = true;
                }
            }
        }

        private void RTDChannelsListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A data context of any other type, or none, yields null and skips the preselection.
            UPModuleWithChannelsViewModel viewModel = this.DataContext as UPModuleWithChannelsViewModel;

            if (viewModel != null && (!viewModel.IsOnline))
            {
                // Online, no row is preselected; offline, the first generated row is, if there is
                // one.
                DependencyObjectUtility.FindChildrenOfType<ListViewItem>(RTDChannelsListViewControl).Take(1).ToList().ForEach(item => item.IsSelected = true);
            }
        }
    }
}
