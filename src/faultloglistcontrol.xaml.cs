/*
 * Code-behind for the fault log list, working through the FaultLogListViewModel held in
 * DataContext. One handler lets the user pick a text file in a save dialog, has the view model
 * write the fault log there and can open the file afterwards. A hyperlink handler passes the
 * clicked row to the view model's NavigateToPouPage. Both handlers do nothing when DataContext is
 * not that view model.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using RA.CCW.Logger;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages {

    public partial class FaultLogListControl : System.Windows.Controls.UserControl {

        private CCWLogger logger;

        public FaultLogListControl() {
            InitializeComponent();
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CCWLogger Logger {
            get {
                // Created on first access and cached in the field, so later calls reuse it.
                return logger ?? (logger = CCWLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));
            }
        }

        private void GetFaultLogButton_OnClick(object sender, RoutedEventArgs e) {
            try {
                FaultLogListViewModel viewModel = DataContext as FaultLogListViewModel;
                if (viewModel != null) {
                    // Creates the directory first so the dialog's initial directory exists.
                    if (!Directory.Exists(viewModel.FileDirectory)) {
                        Directory.CreateDirectory(viewModel.FileDirectory);
                    }
                    SaveFileDialogWithOption dialog = new SaveFileDialogWithOption {
                        DefaultExt = "txt",
                        Filter = "Text File|*.txt",
                        InitDir = viewModel.FileDirectory,
                        FileName = viewModel.FileName
                    };
                    if (dialog.ShowDialog(MainWindowWrapper.GetMainWindow()) == System.Windows.Forms.DialogResult.OK) {
                        // SaveFaultLogToFile takes no path, so the chosen name is set on the view
                        // model first.
                        viewModel.FileName = dialog.FileName;
                        viewModel.SaveFaultLogToFile();
                        // Opens the file only if the user ticked the dialog's open option and a
                        // name is set.
                        if (dialog.OpenAfterSave && !string.IsNullOrEmpty(viewModel.FileName)) {
                            Process.Start(viewModel.FileName);
                        }
                    }
                }
            } catch (Exception ex) {
                // Any failure in this handler is logged by message only and not rethrown.
                Logger.ErrorFormat(ex.Message);
            }
        }

        private void NavigationHyperlinkClicked(object sender, RoutedEventArgs e) {
            // The row is the one of the clicked link, in either grid.
            FaultLogListDataModel fault = ((FrameworkContentElement)sender).DataContext as FaultLogListDataModel;
            // Rows that are not a FaultLogListDataModel are ignored.
            if (fault == null) {
                return;
            }
            FaultLogListViewModel viewModel = DataContext as FaultLogListViewModel;
            if (viewModel == null) {
                return;
            }
            viewModel.NavigateToPouPage(fault);
        }
    }
}
