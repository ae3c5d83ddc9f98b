/*
 * Code-behind for the DNP3 mapping page: it binds the supplied view model as DataContext, answers
 * navigation requests aimed at the "DNP3 Mapping" page, and wires keyboard, wheel, tab and help
 * events to that view model or to the page's scroll viewer and grid. HandleNavigation parses a
 * pipe-separated location, asks the view model to select the matching mapping item, and then
 * focuses the grid and scrolls it to the selection. Several handlers cast DataContext back to
 * DNP3ObjectMappingViewModel, so it must not be replaced with another type.
 */
#region Using

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.VisualStudio.PlatformUI;
using RA.CCW.NavigationService;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

#endregion Using

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// Interaction logic for DNP3ObjectMappingControl.xaml
    /// </summary>
    public partial class DNP3ObjectMappingControl : UserControl, INavigationHandler
    {
        public DNP3ObjectMappingControl(DNP3ObjectMappingViewModel mappingViewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent so bindings declared in the XAML resolve against this
            // view model.
            DataContext = mappingViewModel;
        }

        #region Implementation of INavigationHandler

        public bool CanHandleNavigation(RA.CCW.Framework.Types.INavigationContext context)
        {
            RA.CCW.Framework.Types.Micro800FeaturePageControlNavigationContext navigationContext = context as RA.CCW.Framework.Types.Micro800FeaturePageControlNavigationContext;
            // Only page-control contexts whose PageName matches this literal exactly are claimed;
            // any other context type or page name returns false.
            if (navigationContext != null && navigationContext.PageName == "DNP3 Mapping")
            {
                return true;
            }
            return false;
        }

        public void HandleNavigation(RA.CCW.Framework.Types.INavigationContext navigationContext)
        {
            RA.CCW.Framework.Types.Micro800FeaturePageControlNavigationContext context = navigationContext as RA.CCW.Framework.Types.Micro800FeaturePageControlNavigationContext;
            if (context == null)
            {
                return;
            }

            // Level1 carries "configId|objectName|hmiTag" and Level2 the tag name; with no Level1
            // there is no config id, so navigation is skipped.
            if (string.IsNullOrEmpty(context.Level1))
            {
                return;
            }

            string[] strArray = context.Level1.Split('|');
            string objectName = null;
            string hmiTag = null;
            string tagName = context.Level2;
            int configId;

            // For Level1 "5|Obj|Tag" this gives configId 5, objectName "Obj" and hmiTag "Tag"; a
            // non-numeric first part aborts, and missing later parts stay null.
            if (strArray.Length < 1 || !int.TryParse(strArray[0], out configId))
            {
                return;
            }

            if (strArray.Length >= 2)
            {
                objectName = strArray[1];
            }
            if (strArray.Length >= 3)
            {
                hmiTag = strArray[2];
            }

            ((DNP3ObjectMappingViewModel)this.DataContext).NavigateToMappingItem(configId, objectName, hmiTag, tagName);
            // Invoke runs synchronously on the UI thread, after the view model has updated its
            // selection.
            this.Dispatcher.Invoke(() =>
            {
                var dataGrid = this.FindDescendant<DataGrid>();
                if (dataGrid == null)
                {
                    return;
                }

                dataGrid.Focus();
                // Forces layout so the newly selected row is measured before ScrollIntoView tries
                // to reach it.
                dataGrid.UpdateLayout();
                if (dataGrid.SelectedItem == null)
                {
                    return;
                }

                dataGrid.ScrollIntoView(dataGrid.SelectedItem);
            });
        }

        #endregion Implementation of INavigationHandler

        /// <summary>
        /// Scrolls the selected tab item into view.
        /// </summary>
        private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles from nested selectors such as the grid, so only events
            // raised by a TabControl itself are handled here.
            var tabControl = e.OriginalSource as TabControl;
            if (tabControl == null)
            {
                return;
            }

            // The container is null when the tab's item has not been generated yet, in which case
            // nothing is focused or scrolled.
            var tabSelected = tabControl.ItemContainerGenerator.ContainerFromItem(tabControl.SelectedItem) as TabItem;
            if (tabSelected == null)
            {
                return;
            }

            tabSelected.Focus();
            this.scrollViewer.ScrollToTop();
        }

        /// <summary>
        /// Enables the deletion of data grid row via Delete key. Supports multiple row deletion.
        /// </summary>
        private void DNP3ObjectMappingControl_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Keys aimed at other elements, such as a text box editing a cell, pass through so
            // Delete keeps its normal meaning there.
            if (!(e.OriginalSource is DataGridCell))
            {
                return;
            }

            if (e.Key != Key.Delete)
            {
                return;
            }

            var viewModel = (DNP3ObjectMappingViewModel)this.DataContext;
            if (viewModel.DeleteCommand.CanExecute(null))
            {
                viewModel.DeleteCommand.Execute(null);
                // Marked handled only when the command ran, so a refused delete leaves the key for
                // other handlers.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Scrolls the selected grid with zero response lag.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseWheelEventArgs"/> instance containing the event data.</param>
        private void ScrollViewer_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrolly = (ScrollViewer)sender;
            // Delta is positive when the wheel turns away from the user, so one notch of 120
            // lowers the offset by 120 and scrolls up.
            scrolly.ScrollToVerticalOffset(scrolly.VerticalOffset - e.Delta);
            // Handling the preview event stops inner controls from also consuming the wheel, so
            // only this viewer moves.
            e.Handled = true;
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // Points context help at the mapping parameters topic while the pointer is over the
            // control.
            CCWHelpContextProvider.Instance.SetKeyword("Coll_RACD_acf.ctrlcfg_CCW.dnp3_mapping_parameters");
        }
    }
}
