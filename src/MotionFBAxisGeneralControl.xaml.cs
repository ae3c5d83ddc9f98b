namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    #region Using Directives

    using RA.CCW.CustomControls;
    using CCWHelpContext;
    using DeviceConfigurationPresenterInterface;
    using DeviceConfigurationPresenterInterface.ViewModel;
    using Micro800DeviceDetailsFeaturePages.MotionHSCUI.Helper;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Navigation;
    using Application = System.Windows.Application;
    using TextBox = System.Windows.Controls.TextBox;
    #endregion
    /// <summary>
    /// Interaction logic for MotionFBAxisGeneralControl.xaml
    /// </summary>
    public partial class MotionFBAxisGeneralControl : UserControl
    {
        #region Constructor

        public MotionFBAxisGeneralControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        private MotionFBAxisGeneralConfigViewModel ViewModel
        {
            get { return DataContext as MotionFBAxisGeneralConfigViewModel; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has errors; otherwise, <c>false</c>.
        /// </value>
        public bool AxisNameHasError
        {
            get
            {
                // Reads validation state from the binding itself, so a rejected entry that never
                // reached AxisName still counts as an error.
                System.Windows.Data.BindingExpression bindingExpression = System.Windows.Data.BindingOperations.GetBindingExpression(txtAxisNameValue, TextBox.TextProperty);
                // No binding on the text box means no error is reported.
                return bindingExpression != null && bindingExpression.HasError;
            }
        }
        #endregion

        #region Event Handler

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (this.ViewModel != null && ViewModel.AssociateModule != 0)
            {
                // The shown module number is 1-based and the navigation target is 0-based, so
                // module 1 opens axis 0; without a module (0) the link does nothing.
                ushort axis = (ushort)(ViewModel.AssociateModule - 1); //Axis in UI layer are 0 based 
                FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_UPInstance, axis);
            }

        }

        /// <summary>
        /// Lets the keyboard command reuse the hyperlink navigation.
        /// </summary>
        private void Hyperlink_RequestNavigateCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                // The navigation handler never reads its event args, so passing null is
                // acceptable; any future use of e there must allow for this.
                Hyperlink_RequestNavigate(sender, null);
            }
        }
        /// <summary>
        /// handles all the keyboard shortcut commands
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ElementCommand(object sender, ExecutedRoutedEventArgs e)
        {
            MotinFBAxisCommandHandler helper = new MotinFBAxisCommandHandler();
            // A command raised without a parameter names no element, so the handler does nothing.
            helper.ElementCommand(this, e.Parameter?.ToString());
        }

        /// <summary>
        /// Sets the mouse context for the help topic
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arg</param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // Runs on every mouse entry, so help follows whichever page the pointer is over.
            string topic = HelpTopicProvider.Instance.GetTopic("MotionFBAxisGeneralControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
        #endregion

    }
}
