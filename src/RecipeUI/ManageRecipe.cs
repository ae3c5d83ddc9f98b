/*
 * Runs a dialog for the ten recipe slots, in upload or delete mode, bound to
 * ManageRecipeViewModel. The constructor sets the DataContext, the slots' enabled state, the title
 * and a starting height. Event handlers keep the height in step with whether RecipeFileList is
 * visible. They also tie the system-menu Close item and any close attempt to whether the slots are
 * enabled. When the no-card panel appears, every slot is unchecked. Once the window has closed,
 * the view model's session is ended.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RecipeUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// this is the code file for ManageRecipe .xaml
    /// </summary>
    public partial class ManageRecipe : Microsoft.VisualStudio.PlatformUI.DialogWindow, IComponentConnector
    {
        /// <summary>
        /// Heights are in WPF device-independent units, and the WITH_GRID values apply while
        /// RecipeFileList is visible: upload mode with the list shown gives 420, and delete mode
        /// without it gives 180.
        /// </summary>
        private const int UPLOAD_WINDOW_HEIGHT_WITH_GRID = 420;
        private const int UPLOAD_WINDOW_HEIGHT_WITHOUT_GRID = 270;
        private const int DELETE_WINDOW_HEIGHT_WITH_GRID = 320;
        private const int DELETE_WINDOW_HEIGHT_WITHOUT_GRID = 180;
        /// <summary>
        /// These are Win32 flags for EnableMenuItem: MF_BYCOMMAND (0) names SC_CLOSE by command ID,
        /// and because MF_ENABLED is also 0 it enables the item, while MF_GRAYED disables and dims
        /// it.
        /// </summary>
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        private const uint SC_CLOSE = 0xF060;
        private DeviceConfigurationPresenterInterface.Recipe.ManageRecipeViewModel _viewModel;

        /// <summary>
        /// With bRevert false, GetSystemMenu returns the window's own system menu, so its Close
        /// item can be changed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", EntryPoint = "EnableMenuItem")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// Initializes a new instance of the ManageRecipe class.
        /// </summary>
        /// <param name="VM">Manage Recipe View Model</param>
        /// <param name="IsUpload">Details for Upload True or False</param>
        public ManageRecipe(DeviceConfigurationPresenterInterface.Recipe.ManageRecipeViewModel VM, bool IsUpload)
        {
            InitializeComponent();
            this._viewModel = VM;
            this.DataContext = this._viewModel;
            // Slots are enabled unless the no-card panel shows; the panel enables them when it turns invisible.
            // IsVisibleChanged fires only on a change, not for the initial state.
            this.EnableDisableRecipeButton(false);
            this.EnableDisableRecipeButton(!VM.IsMemoryCardMessageShown);
            this.EnableDisableCloseButton(true);
            // UploadButton's visibility later serves as the mode flag in
            // DataGrid_IsVisibleChanged, and Hidden, unlike Collapsed, keeps its layout space.
            this.UploadButton.Visibility = IsUpload ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            if (!IsUpload)
            {
                this.Title = RA.CCW.Micro800.Globalization.PresentationAndUIRes.ManageRecipeDeleteTitle;
                this.Height = DELETE_WINDOW_HEIGHT_WITHOUT_GRID;
            }
            else
            {
                this.Height = UPLOAD_WINDOW_HEIGHT_WITHOUT_GRID;
            }
        }

        private void EnableDisableCloseButton(bool isEnabled)
        {
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            IntPtr hwndMenu = GetSystemMenu(helper.Handle, false);
            if (isEnabled)
            {
                EnableMenuItem(hwndMenu, SC_CLOSE, MF_BYCOMMAND);
            }
            else
            {
                EnableMenuItem(hwndMenu, SC_CLOSE, MF_GRAYED);
            }
        }

        private void DataGrid_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // This checks Visibility rather than IsVisible, then takes the height pair for the
            // mode shown by UploadButton.
            if (this.RecipeFileList.Visibility == System.Windows.Visibility.Visible)
            {
                this.Height = this.UploadButton.Visibility == System.Windows.Visibility.Visible ? UPLOAD_WINDOW_HEIGHT_WITH_GRID : DELETE_WINDOW_HEIGHT_WITH_GRID;
            }
            else
            {
                this.Height = this.UploadButton.Visibility == System.Windows.Visibility.Visible ? UPLOAD_WINDOW_HEIGHT_WITHOUT_GRID : DELETE_WINDOW_HEIGHT_WITHOUT_GRID;
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // This runs only after a close that Window_Closing did not cancel, so the session ends
            // once the window is gone.
            this._viewModel.EndSession();
        }

        private void FirstRecipe_IsEnabledChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // FirstRecipe stands in for all ten slots, because EnableDisableRecipeButton always
            // sets them together, so the system-menu Close item follows the slots.
            EnableDisableCloseButton(this.FirstRecipe.IsEnabled);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is blocked only while the slots are disabled and the no-card panel is
            // hidden, so enabled slots or a visible panel let the window close.
            e.Cancel = (!this.FirstRecipe.IsEnabled) && (!this.MemoryCardNotPresentPanel.IsVisible);
        }

        private void MemoryCardNotPresentPanel_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // When the panel appears, all ten slots are unchecked so no earlier choice survives,
            // and when it hides they are enabled again.
            if (MemoryCardNotPresentPanel.IsVisible == true)
            {
                this.FirstRecipe.IsChecked = false;
                this.SecondRecipe.IsChecked = false;
                this.ThirdRecipe.IsChecked = false;
                this.FourthRecipe.IsChecked = false;
                this.FifthRecipe.IsChecked = false;
                this.SixthRecipe.IsChecked = false;
                this.SeventhRecipe.IsChecked = false;
                this.EighthRecipe.IsChecked = false;
                this.NinthRecipe.IsChecked = false;
                this.TenthRecipe.IsChecked = false;
            }
            else
            {
                this.EnableDisableRecipeButton(true);
            }
        }

        private void EnableDisableRecipeButton(bool isEnabled)
        {
            this.FirstRecipe.IsEnabled = isEnabled;
            this.SecondRecipe.IsEnabled = isEnabled;
            this.ThirdRecipe.IsEnabled = isEnabled;
            this.FourthRecipe.IsEnabled = isEnabled;
            this.FifthRecipe.IsEnabled = isEnabled;
            this.SixthRecipe.IsEnabled = isEnabled;
            this.SeventhRecipe.IsEnabled = isEnabled;
            this.EighthRecipe.IsEnabled = isEnabled;
            this.NinthRecipe.IsEnabled = isEnabled;
            this.TenthRecipe.IsEnabled = isEnabled;
        }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Close raises Window_Closing, so Escape obeys the same cancel rule, and Handled
                // stops the key from reaching later handlers.
                this.Close();
                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }
    }
}
