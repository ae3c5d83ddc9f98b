/*
 * These attached properties are set on a Window, usually bound to a view model. WPF runs a change
 * callback only when the value really changes, so CloseWhen acts once on its false-to-true step,
 * and Message shows a box only when its text differs from the previous text. MessageCaption has no
 * callback. It is read at the moment a message arrives, so it must hold the right caption before
 * the message changes.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UserInterruptUI.Helpers
{
    using System.Windows;

    /// <summary>
    /// Attached properties that let a dialog follow its view model: <c>CloseWhen</c> closes the window (with
    /// DialogResult true) once the bound value turns true; <c>Message</c> shows each new non-empty message in a
    /// message box titled <c>MessageCaption</c>.
    /// </summary>
    public static class DialogHelper
    {
        /// <summary>
        /// Setting true again while it is already true raises no change. To close a second time,
        /// the value has to go back to false first.
        /// </summary>
        public static readonly DependencyProperty CloseWhenProperty = DependencyProperty.RegisterAttached(
            "CloseWhen", typeof(bool), typeof(DialogHelper), new PropertyMetadata(false, OnCloseWhenChanged));

        public static readonly DependencyProperty MessageProperty = DependencyProperty.RegisterAttached(
            "Message", typeof(string), typeof(DialogHelper), new PropertyMetadata(null, OnMessageChanged));

        public static readonly DependencyProperty MessageCaptionProperty = DependencyProperty.RegisterAttached(
            "MessageCaption", typeof(string), typeof(DialogHelper), new PropertyMetadata(string.Empty));

        public static bool GetCloseWhen(DependencyObject element)
        {
            return (bool)element.GetValue(CloseWhenProperty);
        }

        public static void SetCloseWhen(DependencyObject element, bool value)
        {
            element.SetValue(CloseWhenProperty, value);
        }

        public static string GetMessage(DependencyObject element)
        {
            return (string)element.GetValue(MessageProperty);
        }

        public static void SetMessage(DependencyObject element, string value)
        {
            element.SetValue(MessageProperty, value);
        }

        public static string GetMessageCaption(DependencyObject element)
        {
            return (string)element.GetValue(MessageCaptionProperty);
        }

        public static void SetMessageCaption(DependencyObject element, string value)
        {
            element.SetValue(MessageCaptionProperty, value);
        }

        private static void OnCloseWhenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            // On any element other than a Window the value is stored but ignored. Turning the
            // value false never reopens or affects the window.
            if (window == null || !(bool)e.NewValue)
            {
                return;
            }

            // Only InvalidOperationException is caught here; any other exception from setting the
            // result goes to the caller.
            try
            {
                // Setting DialogResult closes a window shown with ShowDialog/ShowModal.
                window.DialogResult = true;
            }
            catch (System.InvalidOperationException)
            {
                // Not shown as a dialog.
                window.Close();
            }
        }

        private static void OnMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            var message = e.NewValue as string;
            // Null or empty text shows nothing. A view model can clear the message this way so
            // that the same text raises a change, and a box, next time.
            if (window == null || string.IsNullOrEmpty(message))
            {
                return;
            }

            // The window is the owner, so the box stays above the dialog and blocks until the user
            // presses OK.
            MessageBox.Show(window, message, GetMessageCaption(window), MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
