/*
 * Code-behind for the motor and load axis settings view, which reads its view model from the
 * DataContext. An editable combo box reports its text changes through a shared helper, and a
 * hyperlink, or the command bound to it, opens the motor-load page for the paired axis. Shortcut
 * commands are passed to a command handler, and entering the control with the mouse sets the help
 * keyword.
 */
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
    /// Interaction logic for MotionFBAxisMotorLoadControl.xaml
    /// </summary>
    public partial class MotionFBAxisMotorLoadControl : UserControl
    {
        #region Constructor
        public MotionFBAxisMotorLoadControl()
        {
            InitializeComponent();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        private MotionFBAxisMotorLoadConfigViewModel ViewModel
        {
            // The as-cast gives null when the DataContext is unset or of another type, so every
            // handler that uses ViewModel checks it first.
            get { return DataContext as MotionFBAxisMotorLoadConfigViewModel; }
        }
        #endregion

        #region Event Handlers

        private void cboUserDefinedPosition_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Hands the sender to the shared view-model helper, typed as EditableComboBox, on
            // every text change in the combo box.
            CCWViewModelBase.NotifyControlTextChange<EditableComboBox>(sender);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (this.ViewModel != null)
            {
                // The paired axis logical ID is passed as it is, with none of the 1-based to
                // 0-based shift the general control applies.
                FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_MotionAxisMotorLoad, ViewModel.PairedAxisLogicalID);
            }
        }
        private void Hyperlink_RequestNavigateCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (this.ViewModel != null)
            {
                // The hyperlink handler reads only ViewModel and never its arguments, so passing
                // null event args is enough.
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
            // The shortcut key is the command parameter's text; without one nothing happens.
            helper.ElementCommand(this, e.Parameter?.ToString());
        }

        /// <summary>
        /// Sets the mouse context for the help topic
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arg</param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The key given to GetTopic is this control's class name, which selects a help topic
            // separate from the general control's.
            string topic = HelpTopicProvider.Instance.GetTopic("MotionFBAxisMotorLoadControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
        #endregion
    }
}
