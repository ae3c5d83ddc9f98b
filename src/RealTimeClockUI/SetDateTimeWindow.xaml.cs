/*
 * Modal dialog for setting the controller clock through a view model shared with the clock page.
 * The constructor turns off use of the computer's time, seeds the date picker from the
 * controller's date and allowed range, and starts a one-second timer that writes the computer's
 * date and time strings into the view model. OK asks the view model to write the clock.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.VisualStudio.PlatformUI;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;


namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RealTimeClockUI
{
    /// <summary>
    /// Interaction logic for SetDateTimeWindow.xaml
    /// </summary>
    public partial class SetDateTimeWindow : DialogWindow
    {
        RealTimeClockViewModel rtcViewModel;

        public SetDateTimeWindow(RealTimeClockViewModel vm)
        {
            InitializeComponent();
            // The flag is cleared on the shared view model itself, so the page sees the change
            // too.
            vm.UseComputersCurrentTime = false;
            rtcViewModel = vm;

            //Set DataContext
            this.DataContext = rtcViewModel;
            InitializeUI();
        }

        private void InitializeUI()
        {
            if (rtcViewModel != null)
            {
                rtcViewModel.SetDefaultTime();
                rtcViewModel.SelectedDate = rtcViewModel.ControllerDateTime;

                datePicker.DisplayDateStart = rtcViewModel.MinDate;
                datePicker.DisplayDateEnd = rtcViewModel.MaxDate;
                datePicker.DisplayDate = rtcViewModel.ControllerDateTime;

                // This constructor starts the timer at once, and its ticks run on the window's
                // dispatcher, so the view model is updated on the UI thread.
                DispatcherTimer timer = new DispatcherTimer(new TimeSpan(0, 0, 1), DispatcherPriority.Normal, delegate
                {
                    rtcViewModel.CurrentDate = DateTime.Now.ToString("D");
                    rtcViewModel.CurrentTime = DateTime.Now.ToString("HH:mm:ss");
                }, this.Dispatcher);
                // Stops the clock labels with the dialog, so no timer outlives it.
                Closed += delegate { timer.Stop(); };
            }
        }

        #region Events

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // A refused date or time keeps the dialog open.
            if (rtcViewModel.SetControllerClock())
            {
                DialogResult = true;
            }
        }

        private void datePicker_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Open the drop down of the date picker to let the user change 
            if (e.Key == Key.Enter)
            {
                datePicker.IsDropDownOpen = true;
            }
            else if (e.Key == Key.Tab)
            {
                datePicker.IsDropDownOpen = false;
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (datePicker.IsDropDownOpen && e.Key == Key.Escape)
            {
                datePicker.IsDropDownOpen = false;
                // Escape closes the open drop-down and returns its displayed month to the
                // controller's date; marking it handled stops the key from reaching the window's
                // other handlers.
                datePicker.DisplayDate = rtcViewModel.ControllerDateTime;
                e.Handled = true;
            }
        }
        #endregion
    }
}
