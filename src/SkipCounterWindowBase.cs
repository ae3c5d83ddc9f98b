/*
 * Base for expansion I/O dialog windows that refresh when the device's expansion I/O configuration
 * changes. The constructor parents the window to the main window. A derived constructor then calls
 * SubscribeEvents, which finds the configuration object and routes its change event to the
 * abstract Update; closing the window unhooks it. ShowWindow and CloseWindow act differently
 * depending on whether the window is loaded.
 */
using System;
using TorvaZa.GarriTia.DeviceConfigurationServiceInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public abstract class SkipCounterWindowBase : System.Windows.Window
    {
        /// <summary>
        /// Null when the device info holds no expansion I/O config object, and then no change
        /// events are hooked.
        /// </summary>
        private Micro800DeviceDetailsDataModel.ExpansionIOConfig config;

        public abstract void Update();

        protected SkipCounterWindowBase()
        {
            // Owned by the main window so the dialog stays above it and is not shown in the
            // taskbar; the main window is not WPF-owned.
            new System.Windows.Interop.WindowInteropHelper(this).Owner = TorvaZa.GarriTia.CCWUtilities.MainWindowWrapper.GetMainWindow().Handle;
            ShowInTaskbar = false;
        }

        protected virtual void SubscribeEvents()
        {
            Closed += SkipCounterWindowBase_Closed;
            config = Micro800DeviceDetailsDataModel.DeviceInfo.Instance.FindObject<Micro800DeviceDetailsDataModel.CIPObject>(TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.SuperTDBConstants.GUID_ExpansionIOConfig) as Micro800DeviceDetailsDataModel.ExpansionIOConfig;
            if(config != null)
            {
                // Removing before adding keeps a repeated call from registering the handler twice.
                config.ConfigurationChanged -= Config_ConfigurationChanged;
                config.ConfigurationChanged += Config_ConfigurationChanged;
            }
        }

        void SkipCounterWindowBase_Closed(object sender, EventArgs e)
        {
            UnSubscribeEvents();
        }

        protected void UnSubscribeEvents()
        {
            if(config != null)
                config.ConfigurationChanged -= Config_ConfigurationChanged;
        }

        private void Config_ConfigurationChanged(object obj, NEOConfigChangedEventArgs eventArgs)
        {
            Update();
        }

        public void ShowWindow()
        {
            if(IsLoaded)
            {
                if(WindowState == System.Windows.WindowState.Minimized)
                {
                    WindowState = System.Windows.WindowState.Normal;
                }
                Activate();
            }
            else
            {
                // A window that is not yet loaded opens modally, so this call blocks until it
                // closes; a loaded one is only restored and focused.
                ShowDialog();
            }
        }

        public void CloseWindow()
        {
            // Closing a window that was never shown is skipped.
            if(IsLoaded)
            {
                Close();
            }
        }
    }
}
