using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SDCardUI
{
    /// <summary>
    /// Creates the memory module (SD card) page. One view model serves the page and the pages that show the memory
    /// module settings too (controller diagnostics, memory backup module, LCD module), so they all see the same values.
    /// </summary>
    public class SDCardPageCreator : IFeaturePageCreator
    {
        private SDCardViewModel sdCardViewModel;

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            var view = new SDCardControl();
            view.BackupWholeButton.Click += BackupRestoreButton_Click;
            view.RestoreWholeButton.Click += BackupRestoreButton_Click;
            SDCardViewModel viewModel = LoadViewModel();
            view.DataContext = viewModel;
            viewModel.HookUpViewForCleanUp(view);
            return view;
        }

        public void ResetControl()
        {
            if (sdCardViewModel != null)
            {
                sdCardViewModel.UpdateDataObjects();
            }
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            if (sdCardViewModel == null)
            {
                return LoadViewModel();
            }

            return sdCardViewModel;
        }

        private SDCardViewModel LoadViewModel()
        {
            if (sdCardViewModel == null)
            {
                sdCardViewModel = new SDCardViewModel();
            }

            sdCardViewModel.UpdateDataObjects();
            return sdCardViewModel;
        }

        /// <summary>
        /// Opens the backup and restore dialog of the memory module, owned by the main window.
        /// </summary>
        private void BackupRestoreButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new BackupRestoreWindow { DataContext = sdCardViewModel };
            var windowInteropHelper = new WindowInteropHelper(dialog);
            windowInteropHelper.Owner = MainWindowWrapper.GetMainWindow().Handle;
            dialog.ShowModal();
        }
    }
}
