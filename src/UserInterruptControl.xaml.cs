using ISaGRAF.Acf;
using ISaGRAF.Acf.Core.Authoring;
using RA.CCW.CCWShellUtilities;
using RA.CCW.CustomControls;
using RA.CCW.NavigationService;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.CCWUtilities;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.UserInterrupt;
using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UserInterruptUI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using RA.CCW.Framework.Types;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for UserInterruptControl.xaml
    /// </summary>
    public partial class UserInterruptControl : INavigationHandler, IDisposable
    {
        /// <summary>
        /// Private copy of the user interrupt view-model
        /// </summary>
        private readonly UserInterruptViewModel _userInterruptViewModel;
        private bool _alreadyDisposed;

        private ConfigureInterruptViewModel _configureInterruptViewModel;
        private ConfigureInterruptWindow _configureInterruptWindow;

        #region Constructor

        /// <summary>
        ///     Creates the user interrupt control and exposes the view model as its DataContext
        /// </summary>
        /// <param name="vm"></param>
        public UserInterruptControl(UserInterruptViewModel vm)
        {
            InitializeComponent();

            _userInterruptViewModel = vm;
            Loaded += UserInterruptControl_Loaded;
            DataContext = vm;
            Focus();

            InterruptListViewControl.Focus();
        }

        private void UserInterruptControl_Loaded(object sender, RoutedEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("UserInterruptForm");
            CCWHelpContextProvider.Instance.SetKeyword(topic);

            IAcfCamProject project = Micro800Utility.GetMicro800CamProject();
            // The save subscription is made only when a project with a document exists. Otherwise
            // the list does not reload on save.
            if ((project != null) && project.Document != null)
            {
                ((IAcfNotifyDocumentChange)project.Document).DocumentSaved -= OnDocumentSaved;
                ((IAcfNotifyDocumentChange)project.Document).DocumentSaved += OnDocumentSaved;
            }
            DataContext = _userInterruptViewModel;
        }

        /// <summary>
        /// Adding a new user interrput
        /// </summary>
        /// <param name="sender">CLR object</param>
        /// <param name="e">RoutedEventArgs object</param>
        private void BtnAdd_OnClick(object sender, RoutedEventArgs e)
        {
            const MessageBoxButton WindowButton = MessageBoxButton.OK;
            const MessageBoxImage Icon = MessageBoxImage.Hand;
            // An empty or null message means another interrupt may be added. Any other text is the
            // reason it cannot.
            string warningMessage = _userInterruptViewModel.CanAddInterrupt();

            if (string.IsNullOrEmpty(warningMessage) == false)
            {
                MessageBox.Show(warningMessage, "GarriTia", WindowButton, Icon);
                return;
            }

            // A fresh view model is created for each dialog. The field keeps only the latest one,
            // and that is the one Dispose unsubscribes from.
            _configureInterruptViewModel = new ConfigureInterruptViewModel(_userInterruptViewModel.GetUserInterruptObjects());
            _configureInterruptViewModel.InterruptListUpdated += configureInterruptViewModel_InterruptListUpdated;

            _configureInterruptWindow = new ConfigureInterruptWindow { Title = PresentationAndUIRes.AddInterruptWindowTitleText, DataContext = _configureInterruptViewModel };

            // Setting Owner to the main window's native handle parents the modal dialog to the
            // shell window before it is shown.
            var helper = new WindowInteropHelper(_configureInterruptWindow) { Owner = MainWindowWrapper.GetMainWindow().Handle };
            _configureInterruptWindow.ShowModal();
        }

        /// <summary>
        /// Triggered when a user tries to configure and existing interrupt.
        /// 
        /// Shows the ConfigureInterruptWindow modal dialog to allow the user to 
        /// edit the existing interrupt.
        /// </summary>
        /// <param name="sender">Configure button selected</param>
        /// <param name="e">Routed Event arguments</param>
        private void BtnConfigure_OnClick(object sender, RoutedEventArgs e)
        {
            var btnConfigure = sender as Button;
            if (btnConfigure == null)
            {
                return;
            }

            int interruptInstanceNumber;
            // Tag is bound to the row's InterruptInstance. A value that does not parse as an int
            // silently ignores the click.
            if (!int.TryParse(btnConfigure.Tag.ToString(), out interruptInstanceNumber))
            {
                return;
            }
            ShowConfigureInterruptWindow(interruptInstanceNumber);
        }
        /// <summary>
        /// Helper method to configure an Interrupt. 
        /// 
        /// Shows the ConfigureInterruptWindow modal dialog to allow the user to 
        /// edit the interrupt.
        /// </summary>
        /// <param name="interruptInstance">Instance number of the interrupt to configure</param>
        private void ShowConfigureInterruptWindow(int interruptInstance)
        {
            _configureInterruptViewModel = new ConfigureInterruptViewModel(_userInterruptViewModel.GetUserInterruptObjects(), interruptInstance);
            _configureInterruptViewModel.InterruptListUpdated += configureInterruptViewModel_InterruptListUpdated;

            _configureInterruptWindow = new ConfigureInterruptWindow
            {
                Title = PresentationAndUIRes.ConfigureInterruptWindowTitleText,
                DataContext = _configureInterruptViewModel
            };

            var helper = new WindowInteropHelper(_configureInterruptWindow) {Owner = MainWindowWrapper.GetMainWindow().Handle};
            _configureInterruptWindow.ShowModal();
        }

        /// <summary>
        /// Triggered when the configure interrupt window is closed due to valid input.
        /// This method would raise an event to update the interrupt list to the UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="interruptEventArgs"></param>
        private void configureInterruptViewModel_InterruptListUpdated(object sender, InterruptEventArgs interruptEventArgs)
        {
            if (_userInterruptViewModel != null)
            {
                _userInterruptViewModel.RefreshInterruptList(interruptEventArgs);
            }
        }

        /// <summary>
        /// This method will refresh the current view-model to reflect the new underlying system which was saved by the user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDocumentSaved(object sender, AcfDocumentSavedEventArgs e)
        {
            // The document's DocumentSaved handler can still fire after disposal, so a disposed
            // control must not touch the view model.
            if (_alreadyDisposed == true)
                return;
            _userInterruptViewModel.InitializeInterruptObject();
            // Assigning the same view model again would not raise a DataContext change, so
            // clearing it first forces every binding to re-read the reinitialized interrupt list.
            DataContext = null;
            DataContext = _userInterruptViewModel;
        }

        /// <summary>
        /// Updates the help topic on mouse enter
        /// </summary>
        /// <param name="sender">CLR object</param>
        /// <param name="e">MouseRoutedEventArgs object</param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // Re-applies this page's help keyword whenever the pointer enters, so help follows the
            // page under the mouse.
            SetHelpTopic();
        }

        /// <summary>
        /// This function sets the help topic.
        /// </summary>
        private void SetHelpTopic()
        {
            string topic = HelpTopicProvider.Instance.GetTopic("UserInterruptForm");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            // Repeated Dispose calls are no-ops. The same flag also stops OnDocumentSaved.
            if (_alreadyDisposed == true)
                return;

            if (isDisposing)
            {
                if (_configureInterruptViewModel != null)
                {
                    _configureInterruptViewModel.InterruptListUpdated -= configureInterruptViewModel_InterruptListUpdated;
                }
                IAcfCamProject project = Micro800Utility.GetMicro800CamProject();
                if ((project != null) && project.Document != null)
                {
                    ((IAcfNotifyDocumentChange)project.Document).DocumentSaved -= OnDocumentSaved;
                }
                // Unhooking Loaded stops a later load from subscribing to DocumentSaved again.
                Loaded -= UserInterruptControl_Loaded;
            }

            _alreadyDisposed = true;
        }
        /// <summary>
        /// Based on the Navigation context confirms whether this is the right view
        /// which would handle the navigation.
        /// </summary>
        /// <param name="context">This parameter contains the navigation context.</param>
        /// <returns>return true if the view handles the navigation</returns>
        public bool CanHandleNavigation(INavigationContext context)
        {
            var ctx = context as Micro800FeaturePageControlNavigationContext;
            if (ctx == null)
            {
                return false;
            }

            // The page name must match "Interrupt" exactly, with ordinal, case-sensitive
            // comparison.
            if (ctx.PageName == "Interrupt")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the navigation and provides the navigation context via which the navigation can be handled.
        /// </summary>
        /// <param name="context">Navigation context</param>
        public void HandleNavigation(INavigationContext context)
        {
            var ctx = context as Micro800FeaturePageControlNavigationContext;

            if (ctx != null)
            {
                if (_userInterruptViewModel != null)
                {
                    // The navigation context's Level1 is used as a program name to find the
                    // interrupt to select.
                    InterruptListViewControl.SelectedItem = _userInterruptViewModel.GetInterruptWithProgramName(ctx.Level1);
                    InterruptListViewControl.ScrollIntoView(InterruptListViewControl.SelectedItem);
                }
            }
            // Focus moves to the list even when the context is not a feature-page context.
            InterruptListViewControl.Focus();
        }

        /// <summary>
        /// Shows delete interrupt window.
        /// </summary>
        public void ShowDeleteInterruptWindow()
        {
            var window = new DeleteInterruptWindow();
            bool? dialogResult = window.ShowModal();
            if (dialogResult == true)
            {
                // These flags are set only when the dialog is confirmed. IsDeletePou is read from
                // the window after it closes.
                _userInterruptViewModel.IsDeleteInterrupt = true;
                _userInterruptViewModel.IsDeletePou = window.IsDeletePou;
            }
        }
        #endregion


        #region Event Handlers

        /// <summary>
        ///     Configure the selected interrupt if a double click occurs.
        /// </summary>
        /// <param name="sender">CLR object</param>
        /// <param name="e">MouseButtonEventArgs object</param>
        private void InterruptItemGrid_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A single click only selects the row. A double-click opens the dialog only when the
            // selection is an Interrupt.
            if (e.ClickCount < 2 || InterruptListViewControl.SelectedItem as Interrupt == null)
                return;
            ShowConfigureInterruptWindow();
            e.Handled = true;
        }

        /// <summary>
        ///     Configure the selected interrupt if the view is editable.
        /// </summary>
        private void ShowConfigureInterruptWindow()
        {
            // In a read-only view, double-click, F2 and Enter do nothing.
            if (!_userInterruptViewModel.IsViewEditable)
                return;

            // The direct cast relies on both callers having already checked that SelectedItem is
            // an Interrupt.
            Interrupt selectedInterrupt = (Interrupt)InterruptListViewControl.SelectedItem;
            ShowConfigureInterruptWindow(selectedInterrupt.InterruptInstance);
        }

        /// <summary>
        /// Configures the selected interrupt on F2 or Enter and deletes it on the Delete key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InterruptItemGrid_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Without a selected Interrupt the key is left unhandled, so the ListView's default
            // key handling still applies.
            var selectedInterrupt = InterruptListViewControl.SelectedItem as Interrupt;
            if (selectedInterrupt == null)
            {
                return;
            }

            // In WPF, Key.Return and Key.Enter are the same value, so this covers the Enter key.
            if (e.Key == Key.F2 || e.Key == Key.Return)
            {
                ShowConfigureInterruptWindow();
                e.Handled = true;
            }
            else if (e.Key == Key.Delete)
            {
                // Delete is left unhandled when the view is not editable.
                if (_userInterruptViewModel != null && _userInterruptViewModel.IsViewEditable)
                {
                    _userInterruptViewModel.DeleteInterrupt(selectedInterrupt.InterruptInstance);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        ///     Scrolls the interrupt list by the mouse wheel delta.
        /// </summary>
        /// <param name="sender">CLR object</param>
        /// <param name="e">MouseWheelEventArgs object</param>
        private void InterruptListScrollViewer_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = sender as ScrollViewer;
            if (scrollViewer == null)
                return;

            // Scrolls by the raw wheel delta, e.g. a delta of +120 at offset 300 moves to offset
            // 180. Marking it handled keeps the ListView inside from also consuming the wheel.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        #endregion
    }
}
