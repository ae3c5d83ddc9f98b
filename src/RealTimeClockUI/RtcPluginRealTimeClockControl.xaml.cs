namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RealTimeClockUI
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary>
    /// Provides an interface to specify real time clock details in RunMode.
    /// </summary>
    public partial class RtcPluginRealTimeClockControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the RtcPluginRealTimeClockControl class.
        /// </summary>
        public RtcPluginRealTimeClockControl()
        {
            // This variant has no free-running clock option and no mouse-enter handler, so
            // hovering it never changes the help topic.
            this.InitializeComponent();
        }
    }
}
