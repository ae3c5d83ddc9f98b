namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    using System.Windows.Controls;

    /// <summary>
    /// Builds and releases one diagnose control; DisposeControl is the counterpart of
    /// CreateControl.
    /// </summary>
    public interface IDiagnosePageCreator
    {
        /// <summary>
        /// create diagnose control
        /// </summary>
        /// <returns>DiagnoseControl</returns>
        UserControl CreateControl();

        /// <summary>
        /// dispose diagnose control
        /// </summary>
        void DisposeControl();
    }
}
