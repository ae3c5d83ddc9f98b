using System;
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// This class serves as a factory for GUI feature Pages related to MotionFBAxis under Motion node,
    /// hooking them up with their view model classes
    /// </summary>
    /// <remarks>Naming Convention: [featurePageName]PageCreator as the class name</remarks>
    public class FBAxisPageCreator : IFeaturePageCreator
    {
        #region Private Members

        /// <summary>
        /// The axis id survives between calls, so a tag that sets no id reuses the last one
        /// selected.
        /// </summary>
        private ushort currentAxisId = 0;
        private FBAxis currentAxis = null;
        private MotionFBAxisConfigViewModel currentViewModel = null;

        #endregion Private Members

        #region Public Methods

        /// <summary>Returns the configuratoin GUI control for the given tree node </summary>
        /// <param name="tag">Device Tree Node user clicked upon </param>
        /// <returns>UserControl representing the device configuration</returns>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Config sub-nodes take the id from their parent axis node, while an axis node carries
            // its own id.
            if (tag is DeviceInfoTreeTagAxisConfig)
            {
                DeviceInfoTreeTagAxisConfig axisConfigTag = tag as DeviceInfoTreeTagAxisConfig;
                currentAxisId = axisConfigTag.Parent.AxisLogicalId;
            }
            else if (tag.Category == SuperTDBConstants.CAT_FBAxis)
            {
                DeviceInfoTreeTagAxis axisTag = tag as DeviceInfoTreeTagAxis;
                if (axisTag != null)
                {
                    currentAxisId = axisTag.AxisLogicalId; 
                }
            }

            // The page is chosen from the tag's category, not from the branch that set the id.
            return GetFeaturePage(tag.Category);
        }
        /// <summary>Resets the control</summary>
        public void ResetControl()
        {
            // The page shown reads its axis again from the replaced configuration.
            if (currentViewModel != null)
            {
                currentViewModel.SetFBAxis(MotionConfigPresenter.Instance.GetFBAxis(currentAxisId));
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Creates and return a UI control for a feature page in device configuration tab
        /// </summary>
        /// <param name="category">GUID for Category defined in TDB for the page</param>
        /// <returns>UserControl representing the device configuration</returns>
        private UserControl GetFeaturePage(Guid category)
        {
            // Build the control first so unknown categories return null before any view model or
            // axis lookup.
            UserControl control = CreatePageControl(category);
            if (control == null)
            {
                return null;
            }

            // Every category that yields a control also yields a view model, so vm is non-null
            // here as long as the two category lists stay in step.
            MotionFBAxisConfigViewModel vm = GetViewModel(category) as MotionFBAxisConfigViewModel;
            currentAxis = MotionConfigPresenter.Instance.GetFBAxis(currentAxisId);

            // No page is shown when the presenter has no axis for this id.
            if (currentAxis == null)
            {
                return null;
            }

            vm.SetFBAxis(currentAxis);

            // Only the general page keeps working values that must be cleared when a new axis is
            // loaded.
            MotionFBAxisGeneralConfigViewModel generalvm = vm as MotionFBAxisGeneralConfigViewModel;
            if (generalvm != null)
                generalvm.ResetVariables();
            // The axis must be set before the view model becomes the DataContext, so bindings read
            // the loaded axis.
            control.DataContext = vm;
            vm.HookUpViewForCleanUp(control);
            currentViewModel = vm;

            return control;
        }
        /// <summary>Returns corresponding ViewModel instance for a category</summary>
        /// <param name="category">GUID for categogy defined in TDB</param>
        /// <returns>ViewModel instance</returns>
        public CCWViewModelBase GetViewModel(Guid category)
        {
            // Each call builds a fresh view model; unknown categories give null.
            MotionFBAxisConfigViewModel vm = null;
            // The axis node and its General sub-node share the general page.
            if (category == SuperTDBConstants.CAT_FBMotionAxisGeneral || category == SuperTDBConstants.CAT_FBAxis)
            {
                // Only the general page can rename the axis, so only it needs the tree relabelling
                // handler.
                vm = new MotionFBAxisGeneralConfigViewModel();
                (vm as MotionFBAxisGeneralConfigViewModel).FBAxisNameChanged +=
                    new AxisNameChangedEventHandler(GeneralViewModel_AxisNameChanged);
            }
            else if (category == SuperTDBConstants.CAT_FBMotionAxisLimits)
            {
                vm = new MotionFBAxisLimitsConfigViewModel();
            }
            else if (category == SuperTDBConstants.CAT_FBMotionAxisMotorLoad)
            {
                vm = new MotionFBAxisMotorLoadConfigViewModel();
            }
            return vm;
        }

        /// <summary>
        /// Creates and return a UI control for a feature page in device configuration tab
        /// </summary>
        /// <param name="category">GUID for Category defined in TDB for the page</param>
        /// <returns>UserControl representing the device configuration</returns>
        private UserControl CreatePageControl(Guid category)
        {
            // Keep these category branches matching those in GetViewModel.
            UserControl control = null;
            if (category == SuperTDBConstants.CAT_FBMotionAxisGeneral || category == SuperTDBConstants.CAT_FBAxis)
            {
                control = new MotionFBAxisGeneralControl();
            }
            else if (category == SuperTDBConstants.CAT_FBMotionAxisMotorLoad)
            {
                control = new MotionFBAxisMotorLoadControl();
            }
            else if (category == SuperTDBConstants.CAT_FBMotionAxisLimits)
            {
                control = new MotionFBAxisLimitsControl();
            }

            return control;
        }

        /// <summary>
        /// Recieves axis name change event from the view model and updates the tree accordingly.
        /// </summary>
        /// <param name="sender">The sender of this axis name changed event</param>
        /// <param name="args">Holds the new name, logical id and model type details</param>
        void GeneralViewModel_AxisNameChanged(object sender, AxisNameChangedEventArgs args)
        {
            // Only the logical id is passed; the presenter works out the new label itself.
            MotionConfigPresenter.Instance.UpdateFBAxisNodeLabel(args.LogicalId);
        }

        #endregion Private Methods
    }
}
