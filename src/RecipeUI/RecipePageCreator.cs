/*
 * Builds the recipe feature page. When the device database reports recipe support, it creates a
 * RecipeControl, binds a new RecipeViewModel to it and wires up the menu and drag-and-drop
 * handlers. Menu clicks open modal upload, delete or download dialogs owned by the main window,
 * and delete and download act only in program mode. Dragging a variable row starts a copy drag
 * whose data comes from the view model, and dropping it on a data set row passes that row's item
 * back to the view model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Recipe;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.CCWUtilities;
using System.Windows.Controls.Primitives;
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RecipeUI
{
	internal class RecipePageCreator : IFeaturePageCreator
    {
        /// <summary>
        /// Replaced on each supported GetControl call; stays null before that, so GetViewModel can
        /// return null.
        /// </summary>
        private RecipeViewModel recipeViewModel;
        private ManageRecipeViewModel manageRecipeViewModel;
        /// <summary>
        /// Kept so the build-done handler can refresh the grids; stays null when recipes are
        /// unsupported.
        /// </summary>
        private UserControl view;
        /// <summary>
        /// True only while DoDragDrop runs from the variable grid; the drop handler rejects any
        /// drop made while it is false.
        /// </summary>
        private bool mouseButtonPressed;


        public RecipePageCreator()
        {
            this.recipeViewModel = null;
        }

        /// <summary>
        /// With recipe support, each call builds a new control and view model. Without it, the
        /// previous view is returned, which is null on the first call.
        /// </summary>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            if (SuperTDB.Instance.IsRecipeSupported)
            {
                view = new RecipeControl();
                BindViewModel(view);
            }
            return view;
        }

        public void ResetControl()
        {
            if (SuperTDB.Instance.IsRecipeSupported)
            {
                if (this.recipeViewModel != null)
                    this.recipeViewModel.UpdateDataObjects();
            }
        }

        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            return this.recipeViewModel;
        }

        private void BindViewModel(UserControl view)
        {
            this.recipeViewModel = new RecipeViewModel();
            // Whenever the view model raises build-done, the handler refreshes both grids of the
            // current view.
            this.recipeViewModel.evtOnBuildDone += new RecipeViewModel.dlgOnBuildDone(recipeViewModel_evtOnBuildDone);
            this.recipeViewModel.UpdateDataObjects();
            // Preselects the first data set; a null or empty list leaves the selection as it is.
            if ((this.recipeViewModel.DataSetList != null) && this.recipeViewModel.DataSetList.Count > 0)
            {
                this.recipeViewModel.SelectedDataSet = this.recipeViewModel.DataSetList[0];
            }


            view.DataContext = this.recipeViewModel;
            InitializeEvents(view);
            this.recipeViewModel.HookUpViewForCleanUp(view);
        }

        void recipeViewModel_evtOnBuildDone()
        {
            if (view != null && view is RecipeControl)
            {
                RecipeControl recipeControl = view as RecipeControl;
                // Items.Refresh makes each grid re-read its items, so changes made during the
                // build show without a new binding.
                recipeControl.dgVariableList.Items.Refresh();
                recipeControl.RecipeList.Items.Refresh();
            }
        }

        private void InitializeEvents(UserControl view)
        {
            if (view != null && view is RecipeControl)
            {
                RecipeControl recipeControl = view as RecipeControl;
                if (recipeControl != null)
                {
                    recipeControl.SetDataContextProperty(this.recipeViewModel);
                    recipeControl.UploadMenu.Click += new RoutedEventHandler(UploadMenu_Click);
                    recipeControl.DeleteMenu.Click += new RoutedEventHandler(DeleteMenu_Click);
                    recipeControl.DownloadMenu.Click += new RoutedEventHandler(DownloadMenu_Click);

                    // Looked up by name; if no DataGrid has that name, no drag handlers are
                    // attached to it.
                    DataGrid grid = recipeControl.FindName("RecipeList") as DataGrid;
                    if (grid != null)
                    {
                        grid.Drop += new DragEventHandler(DataSetGrid_Drop);
                        grid.DragEnter += new DragEventHandler(DataSetGrid_DragEnter);
                    }

                    DataGrid variablesDataGrid = recipeControl.FindName("dgVariableList") as DataGrid;
                    if (variablesDataGrid != null)
                    {
                        variablesDataGrid.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(VariableGrid_PreviewMouseLeftButtonDown);
                    }
                }
            }
        }

        void DownloadMenu_Click(object sender, RoutedEventArgs e)
        {
            // Outside program mode the click does nothing.
            if (recipeViewModel.IsProgramMode)
            {
                manageRecipeViewModel = new ManageRecipeViewModel();
                ManageDownload manageDownloadDialog = new ManageDownload(manageRecipeViewModel);
                System.Windows.Interop.WindowInteropHelper interopHelper = new System.Windows.Interop.WindowInteropHelper(manageDownloadDialog);
                // Setting Owner to the main window handle keeps the dialog tied to the main window
                // while it is shown modally.
                interopHelper.Owner = MainWindowWrapper.GetMainWindow().Handle;
                manageDownloadDialog.ShowModal();

            }
        }

        void DeleteMenu_Click(object sender, RoutedEventArgs e)
        {
            if (recipeViewModel.IsProgramMode)
                ShowManageDialog(false);
        }
        /// <summary>
        /// Unlike delete and download, upload is not gated on program mode.
        /// </summary>
        void UploadMenu_Click(object sender, RoutedEventArgs e)
        {
            //Show Upload file dialog box     
            ShowManageDialog(true);
        }

        /// <summary>
        /// IsUpload set to true opens the dialog for upload, and false opens it for delete.
        /// </summary>
        private void ShowManageDialog(bool IsUpload)
        {
            manageRecipeViewModel = new ManageRecipeViewModel();
            ManageRecipe manageRecipeDialog = new ManageRecipe(manageRecipeViewModel, IsUpload);
            System.Windows.Interop.WindowInteropHelper interopHelper = new System.Windows.Interop.WindowInteropHelper(manageRecipeDialog);
            interopHelper.Owner = MainWindowWrapper.GetMainWindow().Handle;
            manageRecipeDialog.ShowModal();
        }
        private void DataSetGrid_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("myFormat"))
            {
                DataGrid dataGrid = sender as DataGrid;
                DataGridRow ancestor = FindAncestor<DataGridRow>((DependencyObject)e.OriginalSource);
                // A drop is accepted only over a row, only if the target data set's variable limit
                // is not reached, and only during this page's own drag. ItemFromContainer maps the
                // row back to its data set item.
                if (ancestor != null && !recipeViewModel.IsVariableLimitReached(dataGrid.ItemContainerGenerator.ItemFromContainer(ancestor)) && mouseButtonPressed)
                {
                    recipeViewModel.DropVariables(dataGrid.ItemContainerGenerator.ItemFromContainer(ancestor));                    
                }
                else
                    e.Effects = DragDropEffects.None;
            }
        }

        private void VariableGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DataGridRow dataGridRow = FindAncestor<DataGridRow>((DependencyObject)e.OriginalSource);
                // The clicked row is selected before the drag checks, so it is selected even when
                // no drag starts.
                if (dataGridRow != null) dataGridRow.IsSelected = true;
                if (dataGridRow != null && this.recipeViewModel.SelectedVariable != null && recipeViewModel != null && this.recipeViewModel.IsViewEditable)
                {
                    DataObject data = this.recipeViewModel.DragVariables();                    
                    if (null != data)
                    {
                        this.mouseButtonPressed = true;
                        try
                        {
                            // DoDragDrop blocks until the drag ends, so the flag stays true
                            // through DataSetGrid_Drop. The finally block clears it even if the
                            // drag throws.
                            DragDrop.DoDragDrop(dataGridRow, data, DragDropEffects.Copy);
                        }
                        finally
                        {
                            this.mouseButtonPressed = false;
                        }
                       
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual tree and returns the first node of type T, counting the start node
        /// itself, or null after the root. For example, a click on text inside a cell climbs from
        /// that text to its DataGridRow.
        /// </summary>
        private static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }

        private void DataSetGrid_DragEnter(object sender, DragEventArgs e)
        {
            // Refuses data without the custom format and drags whose Source is the grid itself.
            if (!e.Data.GetDataPresent("myFormat") || sender == e.Source)
                e.Effects = DragDropEffects.None;          
        }
    }
}
