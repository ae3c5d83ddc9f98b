namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DataProtectionUI
{
    using RA.CCW.Framework.Types;

    /// <summary>
    /// The data protection window; its DataContext is the DataProtectionViewModel.
    /// </summary>
    public partial class DataProtectionWindow
    {
        public DataProtectionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The item the window was opened to show; null when opened without a target.
        /// </summary>
        public DataProtectionPageControlNavigationContext NavigationContext { get; set; }
    }
}
