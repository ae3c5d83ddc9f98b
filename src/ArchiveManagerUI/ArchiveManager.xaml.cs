using System.Diagnostics.CodeAnalysis;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive;

using TorvaZa.GarriTia.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ArchiveManagerUI   
{
    public partial class ArchiveManager : Window
    {
        private ArchiveManagerViewModel arcManagerViewModel => DataContext as ArchiveManagerViewModel;

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F1)
            {
                Utility.DisplayF1HelpTopic("ArchiveManager");
            }
        }

        private void ArchiveListDataGrid_OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (!(e.EditingElement is TextBox))
            {
                return;
            }

            var textBoxSource = e.EditingElement as TextBox;

            var bindingExpression = BindingOperations.GetBindingExpressionBase(textBoxSource, TextBox.TextProperty);
            if (bindingExpression == null)
            {
                return;
            }

            // A blank description is refused by restoring the bound value; an unchanged one is not
            // written back, because the binding updates only on request.
            if (string.Empty.Equals(textBoxSource.Text.Trim()))
            {
                bindingExpression.UpdateTarget();
            }
            else if (!arcManagerViewModel.SelectedArchive.Description.Equals(textBoxSource.Text.Trim()))
            {
                bindingExpression.UpdateSource();
            }
        }

        #region Helpers

        /// <summary>
        /// This fixes a WPF issue where the deletion key (or some accelerator key) doesn't provide the right affordance
        /// when focus is in one of the textboxes without focus passing to the data grid. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ArchiveListDataGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Moves focus to the grid when Delete is pressed so the grid receives the delete
            // command.
            if (e.Key == Key.Delete)
            {
                ArchiveListDataGrid.Focus();
            }
        }

        /// <summary>
        /// After a button is pressed -- set focus to the data grid.  This allows an immediate data grid delete operation without requiring
        /// a mouse event or explicit tabbing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_OnClick(object sender, RoutedEventArgs e)
        {
            // Shared by the Delete and Archive buttons; returns focus to the grid so a following
            // Delete key acts on the selected row.
            ArchiveListDataGrid.Focus();
        }
        #endregion Helpers
    }
}
