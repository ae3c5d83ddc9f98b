namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionHSCUI.Helper
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Handles the keyboard shortcut commands of the feedback axis pages: the command parameter names the element of
    /// the page that the shortcut goes to.
    /// </summary>
    public class MotinFBAxisCommandHandler
    {
        /// <summary>
        /// Moves the keyboard focus to the element of the page whose x:Name is the key; an unknown key does nothing.
        /// </summary>
        public void ElementCommand(UserControl page, string key)
        {
            if (page == null || string.IsNullOrEmpty(key))
            {
                return;
            }

            IInputElement element = page.FindName(key) as IInputElement;
            if (element != null)
            {
                Keyboard.Focus(element);
            }
        }
    }
}
