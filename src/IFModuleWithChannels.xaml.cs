/*
 * Code-behind of the channel page of a DC input plug-in module. It points the help context at the
 * module's topic on mouse enter and keeps the channel list to a single selected row. A mouse press
 * inside a ListView clears the selection before the row under the pointer is selected. When the
 * list loads while offline, the first row starts selected.
 */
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
    /// Channel page of a DC input plug-in module (sourcing or sinking): input type, frequency and input state
    /// per channel.
    /// </summary>
    public partial class IFModuleWithChannels : UserControl
    {
        public IFModuleWithChannels()
        {
            InitializeComponent();
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // The help topic is looked up by the module's display name, not by the control's name.
            const string moduleDisplayName = "DCIN-4";

            string keyword = HelpTopicProvider.Instance.GetTopic(moduleDisplayName);
            CCWHelpContextProvider.Instance.SetKeyword(keyword);
        }

        private void IFChannelsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click on a row selects that row only.
            ListViewItem item = DependencyObjectUtility.GetVisualTreeParentOfType<ListViewItem>(e.OriginalSource as DependencyObject);
            // The ListView check guards the clear: a press outside any ListView leaves the
            // selection alone, while a press in the list but off any row clears it and selects
            // nothing.
            ListView listView = DependencyObjectUtility.GetVisualTreeParentOfType<ListView>(e.OriginalSource as DependencyObject);
            if (listView != null)
            {
                IFChannelsListViewControl.SelectedItems.Clear();
                if (item != null)
                {
                    item.IsSelected = true;
                }
            }
        }

        private void IFChannelsListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A data context of another type gives null here, and then no row is preselected.
            UPModuleWithChannelsViewModel viewModel = DataContext as UPModuleWithChannelsViewModel;

            // Offline the first channel starts selected.
            if (viewModel != null && !viewModel.IsOnline)
            {
                // When the list has no rows yet, FirstOrDefault gives null and nothing is
                // selected.
                ListViewItem first = DependencyObjectUtility.FindChildrenOfType<ListViewItem>(IFChannelsListViewControl).FirstOrDefault();
                if (first != null)
                {
                    first.IsSelected = true;
                }
            }
        }
    }
}
