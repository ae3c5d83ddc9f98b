/*
 * Opens the data protection settings as a modal window owned by the main shell window, either
 * plainly or with a navigation context set on the window first. Both overloads share one view
 * model per creator, created on first use, so state held in it carries over between openings. Any
 * exception is caught and only its message is logged, so callers never see a failure.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DataProtectionUI
{
    using System;
    using System.Reflection;
    using System.Windows.Interop;
    using RA.CCW.Framework.Types;
    using RA.CCW.Logger;
    using TorvaZa.GarriTia.CCWUtilities;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.DataProtection;

    /// <summary>
    /// Data Protection Page Driver class
    /// </summary>
    public class DataProtectionPageCreator
    {
        #region variables

        /// <summary>
        /// DataProtectionViewModel instance
        /// </summary>
        private DataProtectionViewModel dataProtectionViewModel;

        /// <summary>
        /// Logger Instance
        /// </summary>
        private static CCWLogger logger;

        #endregion

        /// <summary>
        /// Gets Logger instance
        /// </summary>
        private static CCWLogger Logger => logger ?? (logger = CCWLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));

        /// <summary>
        /// Create and Show Data Protection window
        /// </summary>
        public void ShowDataProtectionWindow()
        {
            try
            {
                if (this.dataProtectionViewModel == null)
                {
                    // Created only once; every later window of this creator binds to the same
                    // instance.
                    this.dataProtectionViewModel = new DataProtectionViewModel();
                }

                DataProtectionWindow dataProtectionWindow = new DataProtectionWindow();
                WindowInteropHelper helper = new WindowInteropHelper(dataProtectionWindow);
                // The owner is set through the native handle because the main window is reached as
                // a handle, not as a WPF Window.
                helper.Owner = MainWindowWrapper.GetMainWindow().Handle;

                // Assigned before the window is shown so its bindings find the view model when it
                // loads.
                dataProtectionWindow.DataContext = this.dataProtectionViewModel;
                dataProtectionWindow.ShowModal();
            }
            catch (Exception ex)
            {
                // Only the message is logged, without the stack trace, and the method then returns
                // normally.
                Logger.ErrorFormat("{0}", ex.Message);
            }
        }

        /// <summary>
        /// Create and Show Data Protection window 
        /// with navigation context
        /// </summary>
        /// <param name="context">Navigation context</param>
        public void ShowDataProtectionWindow(DataProtectionPageControlNavigationContext context)
        {
            try
            {
                if (this.dataProtectionViewModel == null)
                {
                    this.dataProtectionViewModel = new DataProtectionViewModel();
                }

                DataProtectionWindow dataProtectionWindow = new DataProtectionWindow();
                // Set before the window is shown, while the rest matches the plain overload.
                dataProtectionWindow.NavigationContext = context;

                WindowInteropHelper helper = new WindowInteropHelper(dataProtectionWindow);
                helper.Owner = MainWindowWrapper.GetMainWindow().Handle;

                dataProtectionWindow.DataContext = this.dataProtectionViewModel;
                dataProtectionWindow.ShowModal();
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("{0}", ex.Message);
            }
        }
    }
}
