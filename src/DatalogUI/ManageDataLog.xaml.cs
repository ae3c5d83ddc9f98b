namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DatalogUI
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;

    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Datalog;
    using RA.CCW.Micro800.Globalization;

    using Button = System.Windows.Controls.Button;
    using KeyEventArgs = System.Windows.Input.KeyEventArgs;

    public partial class ManageDataLog : Microsoft.VisualStudio.PlatformUI.DialogWindow
    {
        #region Constants

        /// <summary>
        /// Height used while no progress panel is visible; matches the Height set on the window in
        /// markup, so switching back restores the designed size.
        /// </summary>
        private const int WINDOW_HEIGHT_WITHOUT_PROGRESS = 305;
        /// <summary>
        /// Height used while the progress panel is visible, 35 units taller to make room for the
        /// progress row.
        /// </summary>
        private const int WINDOW_HEIGHT_WITH_PROGRESS = 340;
        /// <summary>
        /// MF_BYCOMMAND selects the menu item by command id and, with no grayed flag, leaves it
        /// enabled.
        /// </summary>
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        /// <summary>
        /// Command id of the system menu Close item, which also drives the title bar close button.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        #endregion
        /// <summary>
        /// ViewModel for binding
        /// </summary>
        private ManageDatalogViewModel _viewModel;
        /// <summary>
        /// isUpload decides the mode: true shows the upload button, false keeps the default width
        /// but retitles the dialog for deleting.
        /// </summary>
        public ManageDataLog(ManageDatalogViewModel VM, bool isUpload)
        {
            // Named controls are only created by InitializeComponent, so it must run before any of
            // them are touched below.
            this.InitializeComponent();

            _viewModel = VM;
            // Width depends on the UI culture and is applied once the window has loaded,
            // overriding the markup width.
            Loaded += ManageDataLog_Loaded;

            
            this.DataContext = _viewModel;
            this.UploadButton.Visibility = isUpload ? Visibility.Visible : Visibility.Hidden;
            if (!isUpload)
            {
                Title = PresentationAndUIRes.ManageDatalogDeleteTitle;
            }

        }


        /// <summary>
        /// Evence hanler when onChecked in Whole Month CheckBox
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void wholeMonthCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Clears any earlier picks so the month range below becomes the only selection.
            this.dataLogCalendar.SelectedDate = null;

            var displayDate = this.dataLogCalendar.DisplayDate;

            // Selects day 1 through the month's last day of the month on display; for a February
            // 2024 display that is 1 to 29 February.
            this.dataLogCalendar.SelectedDates.AddRange(new DateTime(displayDate.Year, displayDate.Month, 1), new DateTime(displayDate.Year, displayDate.Month, DateTime.DaysInMonth(displayDate.Year, displayDate.Month)));

        }

        private void ManageDataLog_Loaded(object sender, RoutedEventArgs e)
        {
            // Wider cultures get more room for longer labels; any culture not listed keeps the
            // markup width of 650.
            switch (CultureInfo.CurrentUICulture.LCID)
            {
                case 1031:
                case 1040:
                case 2052:
                    this.Width = 620;
                    break;
                case 1036:
                case 1046:
                    this.Width = 650;
                    break;
                case 3082:
                    this.Width = 640;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Evence hanler when onUnChecked in Whole Month CheckBox
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void wholeMonthCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clearing the selection also raises SelectedDatesChanged, so the view model sees an
            // empty selection.
            this.dataLogCalendar.SelectedDate = null;
            // fix for the bug #231674. 
            // User was unabled to cancel search files task when user clicked on wholemonth date 
            _viewModel.ShowProgress = false;
        }

        /// <summary>
        /// To enable or disable close button in the dialog window 
        /// </summary>
        /// <param name="isEnabled">To set enable dsable for close button</param>
        private void EnableDisableCloseButton(bool isEnabled)
        {
            // The native handle is only valid once the window has been shown; calls before that
            // get no system menu.
            var objWindowInteropHelper = new WindowInteropHelper(this);
            // bRevert false returns the window's current system menu, which is then edited in
            // place.
            IntPtr hmenu = GetSystemMenu(objWindowInteropHelper.Handle, false);

            if (isEnabled)
            {
                EnableMenuItem(hmenu, SC_CLOSE, MF_BYCOMMAND);
            }
            else
            {
                EnableMenuItem(hmenu, SC_CLOSE, MF_GRAYED);
            }

            // Height is resynced here because the close button toggles at the same moments the
            // progress panel appears or hides.
            this.Height = _viewModel.ShowProgress ? WINDOW_HEIGHT_WITH_PROGRESS : WINDOW_HEIGHT_WITHOUT_PROGRESS;
        }

        /// <summary>
        /// GetSystemMenu Dll Import
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// EnableMenuItem Dll Import
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// FileOperationComboBox control enable disable event 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void FileOperationCombobox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The combo box is disabled while an operation runs, so its enabled state doubles as
            // the close-button state.
            EnableDisableCloseButton(this.FileOperationCombobox.IsEnabled);
        }

        /// <summary>
        /// Dates changed event in Calendar control of DataLog Control page 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void dataLogCalendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no dates selected there is nothing to refresh, so the refresh button is hidden.
            if (this.dataLogCalendar.SelectedDates.Count == 0)
            {
                this.RefreshButton.Visibility = Visibility.Hidden;
            }

            // Selection can change before the view model is set, since InitializeComponent runs
            // first in the constructor.
            if (_viewModel != null)
            {
                _viewModel.SelectionChanges(this.dataLogCalendar.SelectedDates);
            }
        }

        /// <summary>
        /// Event for clicking on close button on dialog window
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // The progress panel is gone once an operation is cancelled, so the shorter height is
            // restored.
            this.Height = WINDOW_HEIGHT_WITHOUT_PROGRESS;
        }
        /// <summary>
        /// Event for set cursor while close the dialog window
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Clears any wait cursor left behind by a running operation, since OverrideCursor
            // applies across the whole application.
            Mouse.OverrideCursor = null;

        }

        /// <summary>
        /// Event handler when the visibility of Cancel File count button is changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Dependency Property Changed Event Args</param>
        private void CancelFileCountButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A visible cancel button means file counting is running: block closing and hide
            // refresh until it ends.
            if (this.CancelFileCountButton.IsVisible)
            {
                EnableDisableCloseButton(false);
                this.RefreshButton.Visibility = Visibility.Hidden;
            }
            else
            {
                EnableDisableCloseButton(true);
                // Refresh only returns when there is a selection to count again.
                if (this.dataLogCalendar.SelectedDates.Count > 0)
                {
                    this.RefreshButton.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Set cancage of window closing
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">CancelEventArgs</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is refused while the combo box is disabled, that is, while an operation is
            // running; this covers Escape too.
            e.Cancel = !this.FileOperationCombobox.IsEnabled;
        }

        /// <summary>
        /// Message Panel On Is Visible Changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void MemoryCardNotPresentMessagePanel_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // With no memory card the file count can be stale, so refresh is offered unless a
            // count is still in progress.
            if (this.MemoryCardNotPresentMessagePanel.IsVisible && this.SearchResultPanel.IsVisible && this.CancelFileCountButton.IsVisible is false)
            {
                this.RefreshButton.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Button Visible Enabled Changed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void Button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // While the memory-card message is shown, its own handler owns the refresh button's
            // visibility.
            if (!this.MemoryCardNotPresentMessagePanel.IsVisible)
            {
                if ((this.UploadButton.IsVisible && this.UploadButton.IsEnabled) || (this.DeleteButton.IsVisible && this.DeleteButton.IsEnabled))
                {
                    this.RefreshButton.Visibility = Visibility.Visible;
                }
                else
                {
                    this.RefreshButton.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Refresh Button Clicked
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void RefreshButton_Click(object sender, RoutedEventArgs e)
        {
            // Collapsed while the count reruns so it cannot be clicked twice.
            this.RefreshButton.Visibility = Visibility.Collapsed;
            if (_viewModel != null)
            {
                _viewModel.SelectionChanges(this.dataLogCalendar.SelectedDates);

                // Without a card the recount finds nothing, so refresh stays available for another
                // try.
                if (!_viewModel.IsMemoryCardPresent)
                {
                    this.RefreshButton.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Handled this event to change window height
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void progressPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Visibility is read rather than IsVisible, so a panel hidden only by a collapsed
            // parent still counts as shown.
            this.Height = this.progressPanel.Visibility == Visibility.Visible ? WINDOW_HEIGHT_WITH_PROGRESS : WINDOW_HEIGHT_WITHOUT_PROGRESS;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Close is still subject to Window_Closing, so Escape does nothing while an
                // operation runs.
                this.Close();
                e.Handled = true;
            }
           
            // The base handler is still called even after the event is marked handled above.
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// While the calendar is not hit-test visible its key presses are swallowed, so dates
        /// cannot change mid-operation.
        /// </summary>
        private void dataLogCalendar_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //fix for the bug #234389. 
            // allow user to cancel while uploading or deleting the files in BD datalog page.
            e.Handled = !(sender as System.Windows.Controls.Calendar).IsHitTestVisible;
        }
    }
}
