/*
 * Builds the datalog feature page when the device supports datalogging: it creates a
 * DatalogControl, gives it a new DatalogViewModel and wires the view's menu, build-done and
 * drag-and-drop events back into this class. The view model field is state shared by every member.
 * ResetControl refreshes it, GetViewModel hands it out, and the handlers call into it. Until
 * GetControl has run on a supporting device, GetViewModel returns null and ResetControl does
 * nothing. Dragging a variable row starts a copy drag carrying data from the view model, and
 * dropping it on a data set row asks the view model to add those variables.
 */
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.CCWUtilities;

using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Datalog;

using System; 
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DatalogUI
{
    public class DatalogPageCreator : IFeaturePageCreator
    {
        private DatalogViewModel datalogViewModel = null;
        private ManageDatalogViewModel manageDatalogViewModel = null;
        private UserControl view = null;
        /// <summary>
        /// True only while DoDragDrop runs from the variable grid, so the drop handler accepts only
        /// drags started in this page's own grid.
        /// </summary>
        private bool mouseButtonPressed = false;  
        #region Constructor
        public DatalogPageCreator()
        {
        }
        #endregion

        #region IFeaturePageCreator Members
        /// <summary>
        /// Each supported call builds a new control and view model, replacing the ones held in the
        /// fields.
        /// </summary>
        public System.Windows.Controls.UserControl GetControl(DeviceInfoTreeTag tag)
        {
            if (SuperTDB.Instance.IsDatalogSupported)
            {
                view = new DatalogControl();
                BindViewModel(view);
            }
            // When datalog is unsupported, this returns whatever an earlier call stored, which is
            // null the first time.
            return view;
        }
        
        public void ResetControl()
        {
            if (SuperTDB.Instance.IsDatalogSupported)
            {
                if (null != datalogViewModel)
                {
                    datalogViewModel.UpdateDataObjects();
                }
            }
        }


        /// <summary>
        /// The category argument is ignored; every Guid gets the same view model, or null before
        /// GetControl built one.
        /// </summary>
        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            return datalogViewModel;
        }
        #endregion

        #region Private Methods
        private void BindViewModel(UserControl view)
        {
            datalogViewModel = new DatalogViewModel();
            // The handler is subscribed before UpdateDataObjects is called, so it is already in
            // place for that first update.
            datalogViewModel.evtOnBuildDone += new DatalogViewModel.dlgOnBuildDone(datalogViewModel_evtOnBuildDone);
            datalogViewModel.UpdateDataObjects();
            // Preselects the first data set; a null or empty list leaves SelectedDataSet
            // untouched.
            if (null != datalogViewModel.DataSetList && datalogViewModel.DataSetList.Count > 0)
                datalogViewModel.SelectedDataSet = datalogViewModel.DataSetList[0];
            view.DataContext = datalogViewModel;
            //Initialize All the Events in the View
            InitializeEvents(view); 
            datalogViewModel.HookUpViewForCleanUp(view);
        }

        /// <summary>
        /// Forces both grids to regenerate their rows from their current items; it does nothing if
        /// the stored view is not a DatalogControl.
        /// </summary>
        private void datalogViewModel_evtOnBuildDone() 
        {
            if (null != view && view is DatalogControl)
            {
                DatalogControl targetview = view as DatalogControl;
                targetview.dgVariableList.Items.Refresh();
                targetview.DataSetList.Items.Refresh();
            }
        
        }

        private void InitializeEvents(UserControl view)
        {
            if (null != view && view is DatalogControl)
            {
                DatalogControl targetView = view as DatalogControl;
                if (targetView != null)
                {
                    //Set the DataContext for the Custom User Control
                    targetView.SetDataContextProperty(datalogViewModel);

                    //Events from View is Handled here in Presentation Layer
                    targetView.UploadMenu.Click += new RoutedEventHandler(UploadMenu_Click);
                    targetView.DeleteMenu.Click += new RoutedEventHandler(DeleteMenu_Click);
                    DataGrid dg = targetView.FindName("DataSetList") as DataGrid;
                    if (dg != null)
                    {
                        dg.Drop += new DragEventHandler(DataSetGrid_Drop);
                        dg.DragEnter += new DragEventHandler(DataSetGrid_DragEnter);
                    }
                    DataGrid varDG = targetView.FindName("dgVariableList") as DataGrid;
                    if (varDG != null)
                    {
                        varDG.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(VariableGrid_PreviewMouseLeftButtonDown);
                    }
                }
            }
        }

        private void DeleteMenu_Click(object sender, RoutedEventArgs e)
        {
            // Deleting is offered only in program mode; otherwise the click is ignored. Upload has
            // no such check.
            if (datalogViewModel.IsProgramMode)
            {
                ShowManageDialog(false);
            }
        }

        private void UploadMenu_Click(object sender, RoutedEventArgs e)      
        {
           ShowManageDialog(true);
        }
        
        /// <summary>
        /// A fresh ManageDatalogViewModel is made for every dialog, and IsUpload selects the upload
        /// or the delete behaviour. Setting the owner to the main window's handle through
        /// WindowInteropHelper ties the modal dialog to that window.
        /// </summary>
        private void ShowManageDialog(bool IsUpload)
        {
            manageDatalogViewModel = new ManageDatalogViewModel();
            ManageDataLog target = new ManageDataLog(manageDatalogViewModel, IsUpload);
            System.Windows.Interop.WindowInteropHelper windowHelper = new System.Windows.Interop.WindowInteropHelper(target);
            windowHelper.Owner = CCWUtilities.MainWindowWrapper.GetMainWindow().Handle;
            target.ShowModal();
        }

        #region DragDrop Handlers

        void DataSetGrid_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("myFormat"))
            {
                DataGrid grid = sender as DataGrid;
                DataGridRow row = FindAncestor<DataGridRow>((DependencyObject)e.OriginalSource);
                // The drop needs a target row, a data set below its variable limit, and a drag
                // started here. For example, a "myFormat" drag from another source has
                // mouseButtonPressed false, so it is refused.
                if (null != row && !datalogViewModel.IsVariableLimitReached(grid.ItemContainerGenerator.ItemFromContainer(row)) && mouseButtonPressed == true)
                {
                    object model = grid.ItemContainerGenerator.ItemFromContainer(row);
                    datalogViewModel.DropVariables(model);
                }
                else
                {
                    e.Effects = DragDropEffects.None;
                }
            }
        }

        void VariableGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DataGridRow row = FindAncestor<DataGridRow>((DependencyObject)e.OriginalSource);
                if (row != null) row.IsSelected = true;
                // A drag starts only when a row was hit, a variable is selected and the view is
                // editable.
                if ((null != row) && (null != this.datalogViewModel.SelectedVariable) && (null!= this.datalogViewModel) && (this.datalogViewModel.IsViewEditable))
                {
                    DataObject data = datalogViewModel.DragVariables();
                    if (data != null)
                    {
                        mouseButtonPressed = true;
                        // DoDragDrop blocks until the drag ends, so the drop handler runs while
                        // the flag is true. The finally block clears the flag even if the drag
                        // throws.
                        try
                        {
                            DragDrop.DoDragDrop(row, data, DragDropEffects.Copy);
                        }
                        finally
                        {
                            mouseButtonPressed = false;
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Walks up the visual tree from the hit element, returning the first element of type T,
        /// including the starting one, or null at the root.
        /// </summary>
        static T FindAncestor<T>(DependencyObject current)
      where T : DependencyObject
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

        void DataSetGrid_DragEnter(object sender, DragEventArgs e)
        {
            // Refuses drags that lack the "myFormat" data and drags whose source is the grid
            // itself.
            if (!e.Data.GetDataPresent("myFormat") ||
                sender == e.Source)
            {
                e.Effects = DragDropEffects.None;
            }
        }
        #endregion
        #endregion //End of Private methods
    }
}
