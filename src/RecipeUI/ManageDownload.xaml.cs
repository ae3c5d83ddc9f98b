/*
 * Code-behind of the recipe download dialog over a ManageRecipeViewModel. Browse adds the chosen
 * files to the local list, skipping paths already listed. Download checks, in order, that the
 * controller is online, has a memory card and is in program mode. It then hands the listed paths
 * to the view model and reports the counts. Closing the dialog ends the view model's session.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RecipeUI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Recipe;

    /// <summary>
    /// Recipe download dialog: files of the computer are downloaded into a recipe's folder on the controller's
    /// memory card.
    /// </summary>
    public partial class ManageDownload
    {
        private readonly ManageRecipeViewModel viewModel;

        public ManageDownload(ManageRecipeViewModel viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;
            DataContext = viewModel;
            // Any way of closing the dialog ends the session.
            Closed += (sender, e) => this.viewModel.EndSession();
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Multiselect = true, CheckFileExists = true };
            if (dialog.ShowDialog(this) == true)
            {
                // Duplicates are found by string equality of the full path, so the same file
                // spelled with different letter case is added twice.
                foreach (string file in dialog.FileNames.Where(f => !LocalFilesListBox.Items.Contains(f)))
                {
                    LocalFilesListBox.Items.Add(file);
                }
            }
        }

        private void DownloadButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the first failing check is reported, and the list is kept for a later try.
            if (!viewModel.IsOnline)
            {
                ResultTextBlock.Text = "The controller is offline.";
                return;
            }

            if (!viewModel.IsMemoryCardPresent)
            {
                ResultTextBlock.Text = "The controller has no memory card.";
                return;
            }

            if (!viewModel.IsProgramMode)
            {
                ResultTextBlock.Text = "Recipe files can be downloaded only in program mode.";
                return;
            }

            int count = viewModel.DownloadFiles(LocalFilesListBox.Items.Cast<string>().ToList());
            ResultTextBlock.Text = string.Format(CultureInfo.CurrentCulture, "{0} file(s) downloaded, {1} failed.", count, viewModel.FailedFiles.Count);
            // The list is cleared only when no file failed, so a retry after a failure sends every
            // listed file again, including those already downloaded.
            if (viewModel.FailedFiles.Count == 0)
            {
                LocalFilesListBox.Items.Clear();
            }
        }
    }
}
