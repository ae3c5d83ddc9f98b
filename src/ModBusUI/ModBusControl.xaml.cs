/*
 * Code-behind for the Modbus mapping page, which binds to the view model it is given and passes
 * user gestures on to it. Delete on a list item and double-click on the selection call the view
 * model's delete and reselect operations, but only while it reports the view as editable.
 * Navigation to the ModbusMapping page selects the variable whose address arrives in the context.
 * Mouse handlers manage row selection and wheel scrolling, hovering sets the help keyword, and a
 * hyperlink opens the Ethernet category.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ModBus;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.CCWHelpContext;
using RA.CCW.Framework.Types;
using RA.CCW.NavigationService;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ModBusUI
{
    /// <summary>
    /// Interaction logic for ModBusControl.xaml
    /// </summary>
    public partial class ModBusControl : INavigationHandler
    {
        private readonly ModBusMappingViewModel _modBusMappingViewModel;

        public ModBusControl(ModBusMappingViewModel modBusMappingViewModel)
        {
            InitializeComponent();
            _modBusMappingViewModel = modBusMappingViewModel;
            DataContext = _modBusMappingViewModel;
            ModbusListViewControl.Focus();
        }

        private void VariableAddressTextBox_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects input whose first character is not a number; empty text passes through. Only
            // the first character of a multi-character composition is checked, and Char.IsNumber
            // also accepts non-ASCII numeric characters.
            e.Handled = !String.IsNullOrEmpty(e.Text) && (!Char.IsNumber(e.Text[0]));
        }

        #region INavigationHandler implementation
        public bool CanHandleNavigation(INavigationContext context)
        {
            var controlContext = context as Micro800FeaturePageControlNavigationContext;

            // Accepts only a Micro800 feature-page context whose PageName is exactly
            // "ModbusMapping" (case-sensitive). Any other context, including null, returns false.
            if (controlContext != null && "ModbusMapping".Equals(controlContext.PageName))
                {
                    return true;
                }
            return false;
        }

        public void HandleNavigation(INavigationContext context)
        {
            var controlContext = context as Micro800FeaturePageControlNavigationContext;
            if (controlContext != null)
            {
                if (_modBusMappingViewModel != null)
                {
                    // Level2 carries the address of the variable to select. Focus goes back to the
                    // list so it receives the next key presses.
                    _modBusMappingViewModel.SelectVariableWithGivenAddress(controlContext.Level2);
                    ModbusListViewControl.Focus();
                }
            }
        }
        #endregion

        private void ModbusListViewControl_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Handles only Delete pressed on a list item; ListViewItem derives from ListBoxItem. A
            // Delete typed inside an address text box has a different original source and is left
            // alone.
            if(e.Key != Key.Delete || !(e.OriginalSource is ListBoxItem))
            {
                return;
            }
            var currentModbusMappingVariable = ModbusListViewControl.SelectedItem as ModbusMappingVariable;
            if (currentModbusMappingVariable == null)
            {
                return;
            }
            if ((_modBusMappingViewModel != null) && _modBusMappingViewModel.IsViewEditable)
            {
                _modBusMappingViewModel.DeleteModbusMapping(currentModbusMappingVariable);
                // Marking the event handled stops the list from processing the key further. When
                // the view is not editable, the event stays unhandled.
                e.Handled = true;
            }
        }


        private void ModusBusListViewScrollViewer_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = sender as ScrollViewer;
            if(scrollViewer == null)
            {
                return;
            }

            // Moves the offset by the raw wheel delta, so one notch forward (Delta 120) lowers the
            // vertical offset by 120. Marking the event handled keeps inner controls from
            // scrolling as well.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        private void ModbusListViewControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Both lookups walk up the visual tree from the clicked element. A click outside any
            // ListView does nothing. A click on empty list space clears the selection without
            // selecting a row.
            var listViewItem = DependencyObjectUtility.GetVisualTreeParentOfType<ListViewItem>((DependencyObject)e.OriginalSource);
            var listView = DependencyObjectUtility.GetVisualTreeParentOfType<ListView>((DependencyObject)e.OriginalSource);
            if (listView == null)
            {
                return;
            }
            ModbusListViewControl.SelectedItems.Clear();
            if (listViewItem != null)
            {
                listViewItem.IsSelected = true;
            }
        }

        private void VariableAddressTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            // Raises LostFocus whenever keyboard focus leaves the box, so LostFocus listeners run
            // even when logical focus does not change.
            textBox?.RaiseEvent(new RoutedEventArgs(LostFocusEvent));
        }

        // Double click to open the entry
        private void ListViewItemDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            // Right-button double-clicks are ignored. The action uses the list's current
            // SelectedItem, which the mouse-down handler has already set to the clicked row.
            if (e.ChangedButton == MouseButton.Right)
            {
                return;
            }

            var currentModbusMappingVariable = ModbusListViewControl.SelectedItem as ModbusMappingVariable;

            if (currentModbusMappingVariable == null)
            {
                return;
            }
            if ((_modBusMappingViewModel != null) && _modBusMappingViewModel.IsViewEditable)
            {
                _modBusMappingViewModel.ReselectMobusMapping(currentModbusMappingVariable);
            }
        }

        private void ModBusControl_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Looks up the help topic by a fixed key and makes it the active help keyword while
            // the pointer is over the page.
            var topic = HelpTopicProvider.Instance.GetTopic("ModBusControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }

        private void Hyperlink_OnClick(object sender, RoutedEventArgs e)
        {
            // Navigates to the Ethernet category page with no extra navigation context.
            FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_Ethernet, null);
        }
    }
}
