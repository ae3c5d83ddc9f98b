/*
 * Builds the user interrupt page and routes the view model's DeleteConfirmationRequested event to
 * the current page, which shows the delete dialog. Each GetControl disposes the previous control,
 * detaches the handler from the previous view model, and then builds a fresh pair. When
 * GetViewModel creates a view model before any page exists, its delete requests are ignored until
 * a page is built.
 */
using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.UserInterrupt;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Creates the user interrupt page. The view model asks for a delete confirmation through the page that shows it.
    /// </summary>
    public class UserInterruptControlCreator : IFeaturePageCreator
    {
        private UserInterruptViewModel userInterruptViewModel;

        private UserInterruptControl userInterruptControl;

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // The previous page unsubscribes from the project's save notice when it is disposed.
            if (userInterruptControl != null)
            {
                userInterruptControl.Dispose();
            }

            if (userInterruptViewModel != null)
            {
                // Without this, the old view model would still reach the handler, which now
                // targets the new control.
                userInterruptViewModel.DeleteConfirmationRequested -= ViewModel_DeleteConfirmationRequested;
            }

            userInterruptViewModel = new UserInterruptViewModel();
            userInterruptViewModel.DeleteConfirmationRequested += ViewModel_DeleteConfirmationRequested;
            userInterruptControl = new UserInterruptControl(userInterruptViewModel);
            userInterruptViewModel.HookUpViewForCleanUp(userInterruptControl);
            return userInterruptControl;
        }

        public void ResetControl()
        {
            if (userInterruptViewModel != null)
            {
                // Reloads the interrupt object in place rather than building a new view model.
                userInterruptViewModel.InitializeInterruptObject();
            }
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            if (userInterruptViewModel == null)
            {
                userInterruptViewModel = new UserInterruptViewModel();
                userInterruptViewModel.DeleteConfirmationRequested += ViewModel_DeleteConfirmationRequested;
            }

            return userInterruptViewModel;
        }

        private void ViewModel_DeleteConfirmationRequested(object sender, EventArgs e)
        {
            // Null while no page has been built, and then the request has no effect.
            if (userInterruptControl != null)
            {
                userInterruptControl.ShowDeleteInterruptWindow();
            }
        }
    }
}
