using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.InfoModelBase;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    ///  Faults diagnose page creator class.
    /// </summary>            
    public class FaultsDiagnosticPageCreator : IDiagnosePageCreator
    {
        #region Public methods

        /// <summary>
        /// Create the user control.
        /// </summary>
        /// <returns>The user control.</returns>
        public UserControl CreateControl()
        {
            // Firmware at or above the R11 major revision gets the fault log list; older firmware
            // gets the single fault view. The factory's reuse check excludes both control types.
            if (DeviceInfo.Instance.Controller.FWOSRevision.MajorRev >= PPICDConstants.R11_MAJORVERSION)
            {
                return InitDiagnoseControlLogList();
            }

            return InitDiagnoseControl();
        }

        /// <summary>
        /// Create the user control.
        /// </summary>
        /// <param name="deviceInfo">The device info.</param>
        /// <returns>The user control.</returns>
        public UserControl CreateControl(IDeviceInfo deviceInfo)
        {
            // Same rule as the parameterless overload, but it reads the revision from the given
            // device info instead of the DeviceInfo singleton.
            if (deviceInfo.Controller.FWOSRevision.MajorRev >= PPICDConstants.R11_MAJORVERSION)
            {
                return InitDiagnoseControlLogList();
            }

            return InitDiagnoseControl();
        }

        /// <summary>
        /// Dispose faults diagnostic control.
        /// </summary>
        public void DisposeControl()
        {
            // Do not need to dispose FaultsDiagnosticControl
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Init diagnose control.
        /// </summary>
        /// <returns>FaultsDiagnosticControl instance.</returns>
        private FaultsDiagnosticControl InitDiagnoseControl()
        {
            // A new view model is created per call, so each created control starts from fresh
            // fault data.
            FaultDiagnosticViewModel faultDiagnosticViewModel = new FaultDiagnosticViewModel();
            return new FaultsDiagnosticControl { DataContext = faultDiagnosticViewModel };
        }
        /// <summary>
        /// Init fault log list control.
        /// </summary>
        /// <returns>FaultLogListControl instance.</returns>
        private FaultLogListControl InitDiagnoseControlLogList()
        {          
            FaultLogListViewModel faultLogListViewModel = new FaultLogListViewModel();
            return new FaultLogListControl { DataContext = faultLogListViewModel };
        }
        #endregion
    }
}
