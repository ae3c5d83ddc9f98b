using System;
using System.Collections.Generic;
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWSingletons;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.InfoModelBase;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Factory class to create diagnose control according to the device connection type.
    /// </summary>
    public class DiagnosePageCreatorFactory
    {
        #region Fields

        /// <summary>
        /// Stores all diagnosed page creator in a dictionary.
        /// </summary>
        private readonly IDictionary<DiagnosePortType, IDiagnosePageCreator> pageCreators = new Dictionary<DiagnosePortType, IDiagnosePageCreator>();

        /// <summary>
        ///  The current diagnose control container
        /// </summary>
        private DiagnoseControlContainer diagnoseControlContainer;

        /// <summary>
        /// The current port type.
        /// </summary>
        private DiagnosePortType currentDiagnosePortType;

        /// <summary>
        /// The selected slot in the combo list.
        /// </summary>
        private ushort currentSelectedSlot = PPICDConstants.COMMSChannelID_INVALID;

        #endregion

        /// <summary>
        /// Port0, PortStd and Port1 share one network creator, so network view state and visibility
        /// notifications are common to all three ports. No entry is made for Port2, so a lookup for
        /// it throws and is caught in ChangedVisibility.
        /// </summary>
        public DiagnosePageCreatorFactory()
        {
            NetworkDiagnosePageCreator networkDiagnosePageCreator = new NetworkDiagnosePageCreator();
            pageCreators.Add(DiagnosePortType.Port0, networkDiagnosePageCreator);

            pageCreators.Add(DiagnosePortType.PortStd, networkDiagnosePageCreator);
            pageCreators.Add(DiagnosePortType.PortController, new ControllerDiagnosticPageCreator());
            pageCreators.Add(DiagnosePortType.Fault, new FaultsDiagnosticPageCreator());
            pageCreators.Add(DiagnosePortType.Port1, networkDiagnosePageCreator);

            // Unsubscribing before subscribing keeps exactly one Reset handler on project close,
            // however many factories are built.
            CCWSingleton.Instance.GetCCWBridgeManager().Unsubscribe(CCWBridgeManagerConstants.CCWProjectClosed, CommonDiagnoseFunction.Reset);
            CCWSingleton.Instance.GetCCWBridgeManager().Subscribe(CCWBridgeManagerConstants.CCWProjectClosed, CommonDiagnoseFunction.Reset);
        }

        /// <summary>
        /// Get instance of diagnose control.
        /// </summary>
        /// <returns>The diagnose control instance</returns>
        public DiagnoseControlContainer GetDiagnoseControl()
        {
            // Each call replaces the tracked container; ChangedVisibility only ever drives the
            // most recently created one.
            diagnoseControlContainer = new DiagnoseControlContainer();
            return diagnoseControlContainer;
        }

        /// <summary>
        /// Gets the tool window caption.
        /// </summary>
        /// <returns>The tool window caption.</returns>
        public string GetToolWindowFeatureCaption()
        {
            // Port2 gets the network caption even though no page creator is registered for it. Any
            // port type not listed yields an empty caption.
            switch (CommonDiagnoseFunction.GetCommPortType())
            {
                case DiagnosePortType.Port1:
                case DiagnosePortType.Port0:
                case DiagnosePortType.PortStd:
                case DiagnosePortType.Port2:
                    return RA.CCW.Micro800.Globalization.PresentationAndUIRes.ConnectionConfigNetworkDiagnoseCaption;

                case DiagnosePortType.Fault:
                    return RA.CCW.Micro800.Globalization.PresentationAndUIRes.ConnectionConfigFaultCaption;

                case DiagnosePortType.PortController:
                    return RA.CCW.Micro800.Globalization.PresentationAndUIRes.ConnectionConfigControllerCaption;
            }

            return string.Empty;
        }

        /// <summary>
        /// Change visible according the passed-in visible.
        /// </summary>
        /// <param name="isVisible">Is the control visible.</param>
        public void ChangedVisibility(bool isVisible)
        {
            // Nothing can be shown or hidden until GetDiagnoseControl has created a container.
            if (diagnoseControlContainer == null)
            {
                return;
            }

            DiagnosePortType diagnosePortType = CommonDiagnoseFunction.GetCommPortType();

            // Hiding the controller page releases its resources, while network ports only receive
            // the visibility notice. The hosted control stays in the container, so a later show
            // can reuse it.
            if (!isVisible)
            {
                if (diagnosePortType.Equals(DiagnosePortType.PortController))
                {
                    DisposeControllerDiagnostic(diagnosePortType);
                }

                OnControlVisibleChanged(diagnosePortType, false);
                return;
            }

            // On a Micro810 the reuse check is skipped and the view is rebuilt on every show.
            if (!SuperTDB.Instance.IsMicro810)
            {
                // Only Port0 tracks a selected slot; other ports keep the previous slot, so a
                // switch of port type alone decides whether to rebuild.
                ushort selectedSlot = currentSelectedSlot;
                if (diagnosePortType == DiagnosePortType.Port0)
                {
                    selectedSlot = CommonDiagnoseFunction.GetSelectedSlot();
                }

                // The same port and slot with a live view is refreshed in place. Fault views are
                // excluded and always recreated, so their content is rebuilt on each show.
                if (diagnosePortType == currentDiagnosePortType && selectedSlot == currentSelectedSlot
                    && diagnoseControlContainer.DiagnoseUserControl != null && !(diagnoseControlContainer.DiagnoseUserControl is FaultsDiagnosticControl)
                    && !(diagnoseControlContainer.DiagnoseUserControl is FaultLogListControl))
                {
                    UpdateViewModel();
                    OnControlVisibleChanged(diagnosePortType, true);
                    return;
                }
                else
                {
                    currentDiagnosePortType = diagnosePortType;
                    currentSelectedSlot = selectedSlot;
                }
            }

            // The dictionary indexer throws for an unregistered port type. That failure, like a
            // failing CreateControl, leaves the container empty rather than propagating.
            try
            {
                IDiagnosePageCreator diagnosePageCreator = pageCreators[diagnosePortType];
                if (diagnosePageCreator == null)
                {
                    return;
                }

                diagnoseControlContainer.DiagnoseUserControl = diagnosePageCreator.CreateControl();
            }
            catch (Exception)
            {
                diagnoseControlContainer.DiagnoseUserControl = null;
            }

            OnControlVisibleChanged(diagnosePortType, true);
        }

        #region Private methods

        /// <summary>
        /// Update the view model.
        /// </summary>
        private void UpdateViewModel()
        {
            if (diagnoseControlContainer?.DiagnoseUserControl == null)
            {
                return;
            }

            // A control whose DataContext is not an IDiagnosticPageViewModel is left untouched.
            IDiagnosticPageViewModel viewModel = diagnoseControlContainer.DiagnoseUserControl.DataContext as IDiagnosticPageViewModel;
            if (viewModel != null)
            {
                // The controller page gets a newly generated view model because
                // DisposeControllerDiagnostic released the previous one on hide; the helper
                // refreshes the new model, and the stale one is left alone.
                if (viewModel is ControllerDiagnosticViewModel)
                {
                    UpdateControllerDiagnoseViewModel();
                }
                else
                {
                    viewModel.Refresh();
                }
            }
        }

        /// <summary>
        /// Update the controller diagnostics view model.
        /// </summary>
        private void UpdateControllerDiagnoseViewModel()
        {
            if (!(pageCreators[DiagnosePortType.PortController] is ControllerDiagnosticPageCreator pageCreator))
            {
                return;
            }

            // The new model is assigned before the null check, so a null result clears the
            // control's DataContext.
            IDiagnosticPageViewModel viewModel = pageCreator.GenerateDiagnosticVm();
            diagnoseControlContainer.DiagnoseUserControl.DataContext = viewModel;
            if (viewModel != null)
            {
                if (viewModel is ControllerDiagnosticViewModel controllerDiagnosticVm)
                {
                    // Events are hooked up and the online module list is loaded before Refresh, so
                    // the refresh sees current modules.
                    controllerDiagnosticVm.InitializeEvents();
                    controllerDiagnosticVm.SetOnlineModuleList();
                }

                viewModel.Refresh();
            }
        }

        /// <summary>
        /// When the control is visible or not, invoked the corresponding function.
        /// </summary>
        /// <param name="porType">The diagnosed port type.</param>
        /// <param name="isVisible">Whether the control is visible.</param>
        private void OnControlVisibleChanged(DiagnosePortType porType, bool isVisible)
        {
            // Only network ports forward visibility; controller and fault pages ignore it.
            if (porType != DiagnosePortType.Port0 && porType != DiagnosePortType.PortStd && porType != DiagnosePortType.Port1)
            {
                return;
            }

            // The PortStd entry stands in for all network ports, as they share one creator
            // instance.
            if (!(pageCreators[DiagnosePortType.PortStd] is NetworkDiagnosePageCreator networkDiagnosePageCreator))
            {
                return;
            }

            networkDiagnosePageCreator.DiagnosePageVisibilityChanged(isVisible);
        }

        /// <summary>
        /// Releases resources on different port type for controller diagnostics.
        /// </summary>
        /// <param name="portType"> port type</param>
        private void DisposeControllerDiagnostic(DiagnosePortType portType)
        {
            IDiagnosePageCreator diagnosePageCreator = pageCreators[portType];
            diagnosePageCreator.DisposeControl();
        }

        #endregion
    }
}
