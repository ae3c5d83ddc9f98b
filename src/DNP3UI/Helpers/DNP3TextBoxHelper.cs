using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.Helpers
{
    /// <summary>
    /// Ths class provides extra funtionality when using TextBox
    /// </summary>
    public class DNP3TextBoxHelper
    {
        /// <summary>
        /// The hexadecimal text box property
        /// </summary>
        public static readonly DependencyProperty HexadecimalTextBoxProperty =
            DependencyProperty.RegisterAttached("HexadecimalTextBox", typeof(bool), typeof(DNP3TextBoxHelper), new PropertyMetadata(false, HexadecimalTextBoxPropertyChangedCallback));

        /// <summary>
        /// Hexadecimal Changed Handeler
        /// </summary>
        /// <param name="d">Represents an object on which we want to set a property</param>
        /// <param name="e">Object contains new value of property</param>
        private static void HexadecimalTextBoxPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a TextBox gets the input filters; setting the property on any other element
            // does nothing.
            if (!(d is TextBox textBox))
            {
                return;
            }

            //check if it's new value of attached property
            if ((bool)e.NewValue)
            {
                textBox.PreviewTextInput += OnPreviewTextInput;
                textBox.PreviewKeyDown += OnPreviewKeyDown;
            }
            else
            {
                textBox.PreviewTextInput -= OnPreviewTextInput;
                textBox.PreviewKeyDown -= OnPreviewKeyDown;
            }
        }

        /// <summary>
        /// Raised when input has been received by a device
        /// </summary>
        /// <param name="sender">contains reference to object that raised the event</param>
        /// <param name="e">contains state inforamtion and event data in RoutedEventArgs</param>
        private static void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space never reaches PreviewTextInput as a text composition that can be rejected
            // reliably, so it is blocked here at the key level.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This will raise when text is being entered in text box
        /// </summary>
        /// <param name="sender">contains reference to object that raised the event</param>
        /// <param name="e">contains state inforamtion and event data in RoutedEventArgs</param>
        private static void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The whole composition is rejected if any one character is not a hex digit, so pasted
            // or IME text such as "1G" is dropped entirely rather than partly accepted.
            string numText = e.Text;
            for (int i = 0; i < numText.Length; i++)
            {
                char c = numText[i];
                // Accepts 0-9, a-f and A-F only; every other character, including a sign or an "x"
                // prefix, is refused.
                if ((c < '0' || c > '9') && (c < 'a' || c > 'f') && (c < 'A' || c > 'F'))
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the hexadecimal text box
        /// </summary>
        /// <param name="element">DependencyObject</param>
        /// <param name="value">value</param>
        public static void SetHexadecimalTextBox(DependencyObject element, bool value)
        {
            element.SetValue(HexadecimalTextBoxProperty, value);
        }

        /// <summary>
        /// Gets the hexadecimal text box
        /// </summary>
        /// <param name="element">DependencyObject</param>
        /// <returns>returns bool</returns>
        public static bool GetHexadecimalTextBox(DependencyObject element)
        {
            return (bool)element.GetValue(HexadecimalTextBoxProperty);
        }
    }
}
