using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot;
using RA.CCW.Framework.Types;
using RA.CCW.NavigationService;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for ExpansionRootControl.xaml
    /// </summary>
    public partial class ExpansionRootControl : INavigationHandler
    {
        bool _navigationHandled;

        public ExpansionRootControl()
        {
            InitializeComponent();

        }

        void ExpansionItemsGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var listViewMouseDown = ((DependencyObject)e.OriginalSource).GetVisualTreeParentOfType<ListView>();

            if (listViewMouseDown != null)
            {
                // Clearing first keeps a single selection even if the ListView allows several. A
                // click on the list outside any item leaves nothing selected.
                ExpansionsListViewControl.SelectedItems.Clear();

                var clickedListItem = ((DependencyObject)e.OriginalSource).GetVisualTreeParentOfType<ListViewItem>();

                if (clickedListItem != null)
                {
                    clickedListItem.IsSelected = true;
                }
            }
        }

        void ExpansionsListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Once navigation has run, its selection stays; the skip-counter subscription is
            // made either way, so chart and settings refreshes happen for this load.
            {
                var viewModel = DataContext as ExpansionIORootViewModel;

                // Only when offline does the first module get preselected and the skip-counter
                // handler get attached.
                if (viewModel != null && !viewModel.IsOnline)
                {
                    var items = ExpansionsListViewControl.FindChildrenOfType<ListViewItem>();

                    if (!_navigationHandled && items.Any())
                    {
                        items.First().IsSelected = true;
                    }
                    viewModel.SkipCounterDataChanged += NotifySkipCounterDataChanged;
                }
            }
        }

        /// <summary>
        /// ExpansionsListViewControl_OnUnloaded
        /// </summary>
        private void ExpansionsListViewControl_OnUnloaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ExpansionIORootViewModel;
            if (viewModel != null)
            {
                // Detaching here matches the subscription in Loaded, so a reloaded control does
                // not add a second handler.
                viewModel.SkipCounterDataChanged -= NotifySkipCounterDataChanged;
            }
        }

        public void HandleNavigation(INavigationContext context)
        {
            var navContext = context as Micro800FeaturePageControlNavigationContext;

            if (navContext != null)
            {
                ExpansionsListViewControl.Focus();
                ExpansionsListViewControl.SelectedItems.Clear();
                // Level1 is treated as a 1-based module position, so "1" selects container index
                // 0. CanHandleNavigation lets only a positive number through. A container that has
                // not been generated yet comes back null; the module is then selected by index.
                var listViewItem = ExpansionsListViewControl.ItemContainerGenerator.ContainerFromIndex(int.Parse(navContext.Level1) - 1) as ListViewItem;

                if (listViewItem != null)
                {
                    listViewItem.IsSelected = true;
                }
                else
                {
                    ExpansionsListViewControl.SelectedIndex = int.Parse(navContext.Level1) - 1;
                }
                // Set even when no item was found, so the later Loaded handler skips its default
                // selection of the first module and does not override the navigation target.
                _navigationHandled = true;
            }
        }

        public bool CanHandleNavigation(INavigationContext context)
        {
            var navContext = context as Micro800FeaturePageControlNavigationContext;

            // Level1 must be a module number (from 1) because HandleNavigation parses it.
            int moduleNumber;
            if (navContext != null && int.TryParse(navContext.Level1, out moduleNumber) && moduleNumber > 0 && navContext.PageName.Equals("ExpansionIO"))
            {
                return true;
            }

            return false;
        }
        void ScanCycleChartButton_OnClick(object sender, RoutedEventArgs e)
        {
            ScanCycleChartWindow.Instance.ShowWindow();
        }

        /// <summary>
        /// NotifySkipCounterDataChanged
        /// </summary>
        private void NotifySkipCounterDataChanged(object sender, EventArgs e)
        {
            // Both singleton windows are refreshed on every skip-counter change, whether or not
            // they are shown.
            ExpansionAdvancedSettingsWindow.Instance.Update();
            ScanCycleChartWindow.Instance.Update();
        }

        /// <summary>
        /// Handles the MouseEnter event of the ExpansionRootControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("ExpansionRootControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
