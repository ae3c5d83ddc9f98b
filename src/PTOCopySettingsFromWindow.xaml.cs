namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.VisualStudio.PlatformUI;
    using System.Diagnostics.CodeAnalysis;
    using DeviceConfigurationPresenterInterface.ViewModel;



    #endregion Using Directives

    /// <summary>
    /// Dialog help class
    /// </summary>	
    public partial class PTOCopySettingsFromWindow : DialogWindow
    {
        /// <summary>
        /// Owns the view model of the axis whose settings are copied; it also serves as the data
        /// context.
        /// </summary>
        private PTOCopySettingsFromConfigViewModel vm;
        /// <summary>
        /// Constructor
        /// </summary>		
        public PTOCopySettingsFromWindow(ushort logicalID)
            : base()
        {
            this.InitializeComponent();
            // The view model is created after InitializeComponent and set as DataContext, so the
            // bindings resolve against the given logical axis id.
            vm = new PTOCopySettingsFromConfigViewModel(logicalID);
            this.DataContext = vm;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK copies the chosen axis's settings and closes the dialog; Cancel (IsCancel) closes it unchanged.
            vm.Copy();
            this.Close();
        }
    }
}
