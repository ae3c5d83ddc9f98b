/*
 * Builds the WPF pages and view models for the motion nodes of the device tree. GetControl records
 * the axis id from the tree tag, then GetFeaturePage creates the page for the tag's category, gets
 * a new view model from GetViewModel and fills it from DeviceInfo and MotionConfigPresenter before
 * binding it. GetViewModel keeps the latest view model per category in motionViewModels.
 * ResetControl and the event handlers use that cache to push new configuration or axis changes to
 * the pages on screen. Input and output channel lists are read once and cleared by ResetControl.
 */
using RA.CCW.CCWShellUtilities;
using RA.CCW.Micro800.Motion;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.MotionHSC;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;



namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    public class MotionPageCreator :IFeaturePageCreator
    {


        /// <summary>
        /// Keyed by tree category; each GetViewModel call overwrites the entry, so only the newest
        /// view model of a category receives updates from ResetControl and the event handlers.
        /// </summary>
        private Dictionary<Guid, CCWViewModelBase> motionViewModels = new Dictionary<Guid, CCWViewModelBase>();
        /// <summary>
        /// Null means not yet read; GetInputChannels/GetOutputChannels fill both arrays together
        /// and ResetControl sets them back to null.
        /// </summary>
        private UInt16[] inputChannels;
        private UInt16[] outputChannels;
        /// <summary>
        /// Logical id of the axis chosen last in GetControl, used to look the axis up in
        /// MotionConfigPresenter; tags of other categories leave it unchanged.
        /// </summary>
        private UInt16 currentAxisId;


        public MotionPageCreator()
        {
            // Removing the handler before adding it keeps creators built more than once from
            // stacking extra Reset registrations, provided the bridge manager removes a matching
            // handler.
            CCWSingletons.CCWSingleton.Instance.GetCCWBridgeManager().Unsubscribe(InfoModelBase.CCWBridgeManagerConstants.CCWProjectClosed, CommonDiagnoseFunction.Reset);
            CCWSingletons.CCWSingleton.Instance.GetCCWBridgeManager().Subscribe(InfoModelBase.CCWBridgeManagerConstants.CCWProjectClosed, CommonDiagnoseFunction.Reset);
        }

        public System.Windows.Controls.UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Motion validators get the loaded project's motion database before any page or view
            // model is built; a project without a CIPMotion object keeps whatever was set before.
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            if (cipMotion != null)
            {
                MotionValidators.SetMotionTDB(cipMotion.MotionTDB);
            }

            // Axis configuration tags take the id from their parent axis node, while plain axis
            // tags carry it directly.
            if (tag is DeviceInfoTreeTagAxisConfig)
            {
                DeviceInfoTreeTagAxisConfig axisTag = tag as DeviceInfoTreeTagAxisConfig;
                currentAxisId = axisTag.Parent.AxisLogicalId;
            }
            else if (tag.Category == SuperTDBConstants.CAT_Axis)
            {
                DeviceInfoTreeTagAxis axisTag = tag as DeviceInfoTreeTagAxis;
                if (axisTag != null)
                {
                    currentAxisId = axisTag.AxisLogicalId;
                    // An axis node that is not configured gets no page, and the caller receives
                    // null.
                    if (!axisTag.AxisNodeConfigured)
                    {
                        return null;
                    }
                }
            }


            // A CAT_Axis tag shows the same general page as CAT_MotionAxisGeneral.
            return GetFeaturePage(tag.Category);
        }

        public void ResetControl()
        {
            // Clearing these makes the next page build read the embedded I/O ports again.
            inputChannels = null;
            outputChannels = null;
            // When motion is not supported, the cached view models are left unchanged.
            if (!SuperTDB.Instance.IsMotionSupported)
            {
                return;
            }
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            // The cached view models (the ones the pages show) are refreshed with the replaced configuration.
            foreach (CCWViewModelBase viewModel in this.motionViewModels.Values)
            {
                // Engine view models get the current engine objects; config view models fetch the
                // axis again by currentAxisId, because the old axis object belonged to the
                // replaced configuration.
                if (viewModel is MotionEngineViewModel)
                {
                    (viewModel as MotionEngineViewModel).cipMotion = cipMotion;
                    (viewModel as MotionEngineViewModel).cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
                }
                else if (viewModel is MotionConfigViewModel)
                {
                    (viewModel as MotionConfigViewModel).SetAxis(MotionConfigPresenter.Instance.GetAxis(currentAxisId));
                }
            }
            if (cipMotion != null)
            {
                MotionValidators.SetMotionTDB(cipMotion.MotionTDB);
            }
        }


        /// <summary>
        /// Each call builds a new status view model through GetViewModel, replacing the cached one,
        /// and shows only the first configured axis; with no axes the view model gets no axis.
        /// </summary>
        public WPFControlContainer GetMotionStatusControl()
        {
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            WPFControlContainer control = new WPFControlContainer();
            MotionAxisStatusMonitorControl page = new MotionAxisStatusMonitorControl();
            CCWViewModelBase axisMonitorViewModel = this.GetViewModel(SuperTDBConstants.CAT_MotionAxisStatus);
            if (axisMonitorViewModel is MotionPTOFBAxisStatusMonitorViewModel)
            {
                MotionPTOFBAxisStatusMonitorViewModel vm = axisMonitorViewModel as MotionPTOFBAxisStatusMonitorViewModel;
                if (cipMotion != null)
                {
                    if (cipMotion.ConfiguredAxis.Count > 0)
                    {
                        vm.SetAxis(cipMotion.ConfiguredAxis[0]);
                    }
                }
                page.DataContext = axisMonitorViewModel;
                control.AddControl(page);
                // Container visibility is forwarded through the cache, which holds at most one
                // status view model because entries are keyed by category.
                control.OnVisibilityChanged += new EventHandler<VisibilityChangedEventArgs>(AxisStatusMonitorViewModel_VisibilityChanged);
                // The scroll minimum is the page's minimum size scaled by the container, e.g.
                // MinWidth 400 at scale 1.5 gives 600 pixels.
                control.AutoScrollMinSize = new System.Drawing.Size((int)(page.MinWidth * control.ContainerScaleFactor.Width), (int)(page.MinHeight * control.ContainerScaleFactor.Height));
            }
            return control;
        }

        /// <summary>
        /// Raised by the general page after a PTO channel change; every cached
        /// MotionConfigViewModel is pointed at the changed axis so the other open pages reflect it.
        /// </summary>
        private void GeneralViewModel_PTOChannelChanged(CIPMotion.Axis axis)
        {
            foreach (CCWViewModelBase viewModel in this.motionViewModels.Values)
            {
                if (viewModel is MotionConfigViewModel)
                {
                    (viewModel as MotionConfigViewModel).SetAxis(axis);
                }
            }
        }

        private void AxisStatusMonitorViewModel_VisibilityChanged(object sender, VisibilityChangedEventArgs args)
        {
            foreach (CCWViewModelBase viewModel in this.motionViewModels.Values)
            {
                if (viewModel is MotionPTOFBAxisStatusMonitorViewModel)
                {
                    (viewModel as MotionPTOFBAxisStatusMonitorViewModel).OnVisibilityChanged(args.IsVisible);
                }
            }
        }

        /// <summary>
        /// Relays the rename to the presenter so the tree label of that axis is refreshed.
        /// </summary>
        private void GeneralViewModel_AxisNameChanged(object sender, AxisNameChangedEventArgs args)
        {
            MotionConfigPresenter.Instance.UpdateAxisNodeLabel(args.LogicalId);
        }

        /// <summary>
        /// Raised by the limits and motor/load view models; the presenter refreshes that axis's
        /// pairing information.
        /// </summary>
        private void GeneralViewModel_PairingInfoChanged(object sender, PairingInfoChangedEventArgs args)
        {
            MotionConfigPresenter.Instance.UpdateFBAxisPairingInfo(args.LogicalID);
        }

        /// <summary>
        /// The page is created first, so a category without a page, such as the axis status
        /// category, returns null before any view model is created or cached.
        /// </summary>
        private UserControl GetFeaturePage(Guid category)
        {
            UserControl page = CreatePageControl(category);
            if (page == null)
            {
                return null;
            }
            // A new view model is created and cached on every call, not reused from
            // motionViewModels.
            CCWViewModelBase motionViewModel = GetViewModel(category);
            if (motionViewModel is MotionEngineViewModel)
            {
                MotionEngineViewModel viewModel = motionViewModel as MotionEngineViewModel;
                CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
                CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
                viewModel.cipMotion = cipMotion;
                viewModel.cipFBMotion = cipFBMotion;
            }
            else if (motionViewModel is MotionConfigViewModel)
            {
                MotionConfigViewModel viewModel = motionViewModel as MotionConfigViewModel;
                CIPMotion.Axis axis = MotionConfigPresenter.Instance.GetAxis(currentAxisId);
                // A missing axis yields no page, but the view model created above stays in the
                // cache.
                if (axis == null)
                {
                    return null;
                }
                viewModel.SetAxis(axis);
                if (motionViewModel is MotionAxisGeneralConfigViewModel)
                {
                    MotionAxisGeneralConfigViewModel generalViewModel = motionViewModel as MotionAxisGeneralConfigViewModel;
                    if (generalViewModel != null)
                    {
                        generalViewModel.RegisterPTOPropertyChangedEvent();
                        string[] availablePtos = MotionConfigPresenter.Instance.GetAvailablePTOs();
                        // An unassigned axis adds only the "-1" entry; an assigned one also adds
                        // its own PTO id to the available list, so its current channel stays
                        // selectable.
                        if (axis.IsAxisUnAssigned)
                        {
                            availablePtos = this.AddSelectedAndUnassignedChannel(availablePtos, "-1");
                        }
                        else
                        {
                            availablePtos = this.AddSelectedAndUnassignedChannel(availablePtos, axis.Pto.MotionPtoId.ToString());
                        }

                        // Input and output channel lists come from the lazily filled cache, so the
                        // embedded I/O ports are read at most once between resets.
                        generalViewModel.SetDeviceProperties(availablePtos, this.GetInputChannels(), this.GetOutputChannels());
                    }
                }
                else if (motionViewModel is MotionAxisHomingConfigViewModel)
                {
                    MotionAxisHomingConfigViewModel homingViewModel = motionViewModel as MotionAxisHomingConfigViewModel;
                    if (homingViewModel != null)
                    {
                        // The homing page needs only the input channels, for choosing its input.
                        homingViewModel.SetInputChannel(this.GetInputChannels());
                    }
                }
            }
            page.DataContext = motionViewModel;    // Note. Need to set DataContext BEFORE we subscribe ViewModel change event. Otherwise, the ViewModel may be set from page by mistake.
            motionViewModel.HookUpViewForCleanUp(page);
            return page;
        }

        /// <summary>
        /// Returns null for an unknown category and still stores that null under the category.
        /// Event handlers are attached here, so each new general, limits or motor/load view model
        /// notifies this creator.
        /// </summary>
        public CCWViewModelBase GetViewModel(Guid category)
        {
            CCWViewModelBase result = null;
            if (category == SuperTDBConstants.CAT_Motion)
            {
                CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
                CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
                result = new MotionEngineViewModel(cipMotion, cipFBMotion);
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisGeneral || category == SuperTDBConstants.CAT_Axis)
            {
                result = new MotionAxisGeneralConfigViewModel();
                (result as MotionAxisGeneralConfigViewModel).PTOChannelChanged += GeneralViewModel_PTOChannelChanged;
                (result as MotionAxisGeneralConfigViewModel).AxisNameChanged += GeneralViewModel_AxisNameChanged;
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisLimits)
            {
                result = new MotionAxisLimitsConfigViewModel();
                (result as MotionAxisLimitsConfigViewModel).PairingInfoChanged += GeneralViewModel_PairingInfoChanged;
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisDynamics)
            {
                result = new MotionAxisDynamicsConfigViewModel();
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisMotorLoad)
            {
                result = new MotionAxisMotorLoadConfigViewModel();
                (result as MotionAxisMotorLoadConfigViewModel).PairingInfoChanged += GeneralViewModel_PairingInfoChanged;
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisHoming)
            {
                result = new MotionAxisHomingConfigViewModel();
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisStatus)
            {
                result = new MotionPTOFBAxisStatusMonitorViewModel();
            }
            if (motionViewModels != null)
            {
                motionViewModels[category] = result;
            }
            return result;
        }

        /// <summary>
        /// The axis status category has no case here; its page is built only by
        /// GetMotionStatusControl.
        /// </summary>
        private UserControl CreatePageControl(Guid category)
        {
            UserControl page = null;
            if (category == SuperTDBConstants.CAT_Motion)
            {
                page = new MotionEngineControl();
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisGeneral || category == SuperTDBConstants.CAT_Axis)
            {
                page = new MotionAxisGeneralControl();
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisLimits)
            {
                page = new MotionAxisLimitsControl();
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisDynamics)
            {
                page = new MotionAxisDynamicsControl();
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisMotorLoad)
            {
                page = new MotionAxisMotorLoadControl();
            }
            else if (category == SuperTDBConstants.CAT_MotionAxisHoming)
            {
                page = new MotionAxisHomingControl();
            }
            return page;
        }

        /// <summary>
        /// Example: available {"2","0"} with current "1" grows to {"2","0","1"}, sorts to
        /// {"0","1","2"} and returns {"-1","0","1","2"}. With current "-1" the available list keeps
        /// its given order. Sorting is by ordinal string, so "10" comes before "2".
        /// </summary>
        private String[] AddSelectedAndUnassignedChannel(String[] availableChannels, String currentPto)
        {
            List<String> ptosResult = new List<String>();

            String unassignedPtoValue = "-1";
            ptosResult.Add(unassignedPtoValue);

            if (currentPto != unassignedPtoValue)
            {
                // Array.Resize assigns a new array to the parameter only, so the caller's array is
                // not changed.
                Array.Resize(ref availableChannels, availableChannels.Length + 1);
                availableChannels[availableChannels.Length - 1] = currentPto;
                Array.Sort(availableChannels, StringComparer.OrdinalIgnoreCase);
            }

            ptosResult.AddRange(availableChannels);
            return ptosResult.ToArray();
        }

        private UInt16[] GetInputChannels()
        {
            // Either getter fills both arrays with one port read; if the read yields null, the
            // next call reads again.
            if (this.inputChannels == null)
            {
                this.GetDeviceIOPorts(out this.inputChannels, out this.outputChannels);
            }

            return this.inputChannels;
        }

        private UInt16[] GetOutputChannels()
        {
            if (this.outputChannels == null)
            {
                this.GetDeviceIOPorts(out this.inputChannels, out this.outputChannels);
            }

            return this.outputChannels;
        }

        /// <summary>
        /// Both arrays come from Micro800Utility's embedded I/O port list.
        /// </summary>
        private void GetDeviceIOPorts(out UInt16[] allInputChannels, out UInt16[] allOutputChannels)
        {
            Micro800Utility.GetEmbeddedIOPorts(out allInputChannels, out allOutputChannels);
        }
    }
}
