/*
 * Code-behind for a yes/no delete confirmation dialog; the buttons set DialogResult and close, and
 * callers then read IsDeletePou.
 */
using System.Windows;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UserInterruptUI
{
    /// <summary>
    /// Interaction logic for DeleteInterruptWindow.xaml
    /// </summary>
    public partial class DeleteInterruptWindow
    {
        public DeleteInterruptWindow()
        {
            InitializeComponent();
            // Converts the Win32 system warning icon handle into a WPF bitmap source for display.
            WarningImage.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(System.Drawing.SystemIcons.Warning.Handle, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }

        private void ButtonYes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void ButtonNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// An indeterminate (null) checkbox state counts as false.
        /// </summary>
        public bool IsDeletePou { get { return DeletePouCheckBox.IsChecked == true; } }
    }
}
