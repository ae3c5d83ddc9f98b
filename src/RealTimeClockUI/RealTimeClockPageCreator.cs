/*
 * Builds the real-time clock feature page. Each GetControl call creates a fresh view, wires its
 * set-date-time button to a modal dialog, and binds a newly created view model that replaces any
 * earlier one held in the shared field. ResetControl refreshes that view model's data.
 * GetViewModel creates one lazily only when no control has been built yet.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;
using System;


namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RealTimeClockUI
{
    public class RealTimeClockPageCreator : IFeaturePageCreator
    {
        RealTimeClockViewModel rtcViewModel;
        RealTimeClockControl view;

        public RealTimeClockPageCreator()
        {
            rtcViewModel = null;
        }

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            view = new RealTimeClockControl();
            // The handler reads the field when clicked, so the dialog gets whichever view model
            // was bound most recently.
            view.setDateTimeButton.Click += new RoutedEventHandler(setDateTimeButton_Click);
            BindViewModel(view);

            return view;

        }

        public void ResetControl()
        {
            if (rtcViewModel != null)
            {
                rtcViewModel.UpdateDataObjects();
            }
        }

        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            // Returns the page's view model, so a later click or reset acts on the bound view.
            if (rtcViewModel == null)
            {
                rtcViewModel = new RealTimeClockViewModel();
                rtcViewModel.UpdateDataObjects();
            }
            return rtcViewModel;
        }

        private void setDateTimeButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetDateTimeWindow dialog = new SetDateTimeWindow(rtcViewModel);
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(dialog);
            // The dialog is owned through the native handle of the host's main window, so it is
            // shown modally over that window.
            windowInteropHelper.Owner = MainWindowWrapper.GetMainWindow().Handle;
            dialog.ShowModal();
        }

        private void BindViewModel(RealTimeClockControl view)
        {
            rtcViewModel = new RealTimeClockViewModel();
            rtcViewModel.UpdateDataObjects();
            view.DataContext = rtcViewModel;
            rtcViewModel.HookUpViewForCleanUp(view);
        }
    }
}
