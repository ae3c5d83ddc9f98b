/*
 * Code-behind for the archive manager window. It binds to an ArchiveManagerViewModel and loads
 * archive details when a file exists at the view model's path. It also answers the view model's
 * requests to reset the compatibility checklist and read the banks listing, doing both on the UI
 * thread. The checklist holds one host item that may only be checked on its own. After any check
 * change, HandleItemCheckedOrUnchecked re-evaluates the whole list and stores the outcome in
 * isCCCompatibilityChecked.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

using TorvaZa.GarriTia.CCWSingletons;
using TorvaZa.GarriTia.Micro800.ProjectSolutionManager;
using TorvaZa.GarriTia.Micro800.Banks.UserControls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive;
using System.Windows.Interop;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ArchiveManagerUI
{
    public partial class ArchiveManager : Window
    {
        /// <summary>
        /// Result of the last checklist evaluation in HandleItemCheckedOrUnchecked: true only when
        /// every non-host item is checked and the host is not left unchecked. The parameter of the
        /// same name in HandleRequestCheckedCompatbilityItems hides this field and does not write
        /// it.
        /// </summary>
        bool isCCCompatibilityChecked = false;

        public ArchiveManager(ArchiveManagerViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            // Both handlers are attached before LoadArchiveInfo and UpdateListings run, so any
            // request the view model raises during loading already reaches this window.
            viewModel.RequestCheckedCompatbilityItemsEvent += new RequestCheckedCompatbilityItemsHandler(HandleRequestCheckedCompatbilityItems);
            viewModel.RequestCheckedBanksItemsEvent += new RequestCheckedBanksItemsHandler(HandleRequestCheckedBanksItems);
            // With no file at FileFullPath the window opens without loading archive info or
            // listings.
            if (File.Exists(viewModel.FileFullPath))
            {
                viewModel.LoadArchiveInfo();
                viewModel.UpdateListings();
            }
        }

        /// <summary>
        /// Returns the checked compatibility items from the listview
        /// Need to run this in the main UI thread.
        /// </summary>
        private void HandleRequestCheckedCompatbilityItems(bool isCCCompatibilityChecked)
        {

            // The calling thread pauses 50 ms; Dispatcher.Invoke then runs the block on the UI
            // thread and blocks the caller until the block completes.
            Thread.Sleep(50);
            Application.Current.Dispatcher.Invoke((Action)delegate
            {
                // ItemChecked is detached while checks are rewritten and attached again
                // afterwards, so any ItemChecked raised by the rewrite does not reach
                // HandleItemCheckedOrUnchecked. Removing before adding also keeps repeated
                // requests from adding the handler once more each time.
                ProjectCompatibilityChecklistListView.ItemChecked -= new ItemCheckedEvent(HandleItemCheckedOrUnchecked);
                if (ProjectCompatibilityChecklistListView != null && ProjectCompatibilityChecklistListView.ItemsSource != null)
                {
                    foreach (var record in ProjectCompatibilityChecklistListView.ItemsSource)
                    {
                        var cclRecord = record as Micro800ProjectCompatibilityChecklist;
                        // With false every item ends unchecked; with true only the host item ends
                        // checked. For example, a host plus two other items gives true, false,
                        // false.
                        bool isChecked = isCCCompatibilityChecked;
                        if (isCCCompatibilityChecked == true && cclRecord.ItemName == "Host (Studio 5000 Logix Designer)")
                        {
                            isChecked = true;
                        }
                        else if (isCCCompatibilityChecked == true && cclRecord.ItemName != "Host (Studio 5000 Logix Designer)")
                        {
                            isChecked = false;
                        }
                        cclRecord.IsItemChecked = isChecked;
                    }
                }
                ProjectCompatibilityChecklistListView.ItemChecked += new ItemCheckedEvent(HandleItemCheckedOrUnchecked);
                // Refresh redraws the rows so the new IsItemChecked values show.
                ProjectCompatibilityChecklistListView.Items.Refresh();
            });
        }

        private void HandleItemCheckedOrUnchecked(bool isChecked)
        {
            ArchiveManagerViewModel viewModel = this.DataContext as ArchiveManagerViewModel;
            if (ProjectCompatibilityChecklistListView != null && ProjectCompatibilityChecklistListView.ItemsSource != null)
            {
                bool overallChecked = true;
                bool excludeHost = false;
                foreach (var record in ProjectCompatibilityChecklistListView.ItemsSource)
                {
                    var cclRecord = record as Micro800ProjectCompatibilityChecklist;
                    if (cclRecord.ItemName == "Host (Studio 5000 Logix Designer)" && !cclRecord.IsItemChecked)
                    {
                        excludeHost = true;
                    }
                    else
                    {
                        overallChecked = overallChecked && cclRecord.IsItemChecked;
                    }
                    // The loop stops at the first unchecked item other than the host, so excludeHost
                    // is only set if the unchecked host is met before any other unchecked item.
                    if (overallChecked == false)
                    {
                        break;
                    }
                }
                // An unchecked host with all other items checked is rejected. For example, host
                // unchecked and two others checked leaves overallChecked true and excludeHost
                // true, so the incompatibility error is shown and the result is forced to false.
                // If any non-host item is unchecked, the result is simply false and no error
                // appears.
                if (overallChecked && excludeHost)
                {
                    Micro800DeviceDetailsMetadata.FactoryAllInclusiveViewModel.LaunchIncompatbilityError(
                        RA.CCW.Micro800.Globalization.PresentationAndUIRes.FAILED_TO_CHECK_HEADER_HOST_INCOMPATIBILITY, 
                        RA.CCW.Micro800.Globalization.PresentationAndUIRes.FAILED_TO_CHECK_MESSAGE_HOST_INCOMPATIBILITY);
                    overallChecked = false;
                }

                isCCCompatibilityChecked = overallChecked;
            }
        }

        /// <summary>
        /// Returns the checked compatibility items from the listview
        /// Need to run this in the main UI thread.
        /// </summary>
        private void HandleRequestCheckedBanksItems()
        {
            Thread.Sleep(50);
            Application.Current.Dispatcher.Invoke((Action)delegate
            {
                if (ProjectBanksListView != null && ProjectBanksListView.ItemsSource != null)
                {
                    foreach (var record in ProjectBanksListView.ItemsSource)
                    {
                        var bankRecord = record as Micro800BanksListing;
                    }
                }
            });
        }

    }
}
