/*
 * Adds an attached Regex property that, once set on a WPF TextBox, checks each edit against the
 * pattern before it happens. Typed text, pasted text and the Space, Backspace and Delete keys each
 * build the text the edit would produce, and the edit is blocked when that text does not match.
 * Accepted typed and pasted text is written into Text by these handlers rather than by the
 * control. A static flag shared by all attached boxes links the handlers: TextChanged clears it,
 * and key down, key up and focus set it again. When keyboard focus leaves, the Text binding is
 * pushed to its source.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace RA.CCW.UIHelper
{
    public class CCWFormatTextBox
    {
        #region Constants
        /// <summary>
        /// Each change of this attached value on a TextBox runs RegexChangedCallback, which
        /// attaches the handlers.
        /// </summary>
        public static readonly DependencyProperty RegexProperty =
            DependencyProperty.RegisterAttached("Regex", typeof(string), typeof(CCWFormatTextBox),
            new FrameworkPropertyMetadata((string)null,
                new PropertyChangedCallback(RegexChangedCallback)));

        /// <summary>
        /// One static flag shared by every attached text box: TextChanged sets it to false, and
        /// a key press, key-up or focus sets it to true again, so only input arriving without a key
        /// press of its own after a text change is swallowed.
        /// </summary>
        private static bool IsPreviewTextInputRequired = true;
        #endregion

        #region Methods

        public static string GetRegex(DependencyObject obj)
        {
            return (string)obj.GetValue(RegexProperty);
        }

        public static void SetRegex(DependencyObject obj, string value)
        {
            obj.SetValue(RegexProperty, value);
        }

        /// <summary>
        /// Each handler is removed before it is added, so setting Regex several times on one box
        /// still leaves one subscription of each. On anything other than a TextBox nothing is
        /// attached.
        /// </summary>
        private static void RegexChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox)
            {
                (d as TextBox).PreviewTextInput -= new TextCompositionEventHandler(TextBox_PreviewTextInput);
                (d as TextBox).PreviewKeyDown -= new KeyEventHandler(TextBox_PreviewKeyDown);
                (d as TextBox).PreviewKeyUp -= new KeyEventHandler(TextBox_PreviewKeyUp);
                (d as TextBox).TextChanged -= new TextChangedEventHandler(TextBox_TextChanged);
                (d as TextBox).GotFocus -= new RoutedEventHandler(TextBox_GotFocus);
                (d as TextBox).LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
                DataObject.RemovePastingHandler(d as TextBox, TextBoxPastingEventHandler);
            }

            TextBox tb = d as TextBox;

            if (tb == null)
                return;

            tb.PreviewTextInput += new TextCompositionEventHandler(TextBox_PreviewTextInput);
            tb.PreviewKeyDown += new KeyEventHandler(TextBox_PreviewKeyDown);
            tb.PreviewKeyUp += new KeyEventHandler(TextBox_PreviewKeyUp);
            tb.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
            tb.GotFocus += new RoutedEventHandler(TextBox_GotFocus);
            tb.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            DataObject.AddPastingHandler(tb, TextBoxPastingEventHandler);
        }

        /// <summary>
        /// Pushes the current Text to its bound source when focus leaves, whatever the binding's
        /// own update trigger; with no binding nothing happens.
        /// </summary>
        static void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            var bindingExpression = BindingOperations.GetBindingExpression(tb, TextBox.TextProperty);
            if (null != bindingExpression)
            {
                bindingExpression.UpdateSource();
            }
        }

        /// <summary>
        /// Builds the text the paste would produce and writes it directly. The paste command is
        /// cancelled in every case, so the control never inserts the clipboard a second time.
        /// </summary>
        static private void TextBoxPastingEventHandler(object sender, DataObjectPastingEventArgs e)
        {
            TextBox myTextBox = sender as TextBox;
            string myRegex = GetRegex(myTextBox);
            int caretIndex = myTextBox.CaretIndex;

            // Clipboard data that is not a string is treated as empty text.
            string clipboard = e.DataObject.GetData(typeof(string)) as string ?? string.Empty;

            string newText = myTextBox.Text;
            if (myTextBox.SelectionLength > 0)
            {
                newText = newText.Substring(0, myTextBox.SelectionStart) +
                    newText.Substring(myTextBox.SelectionStart + myTextBox.SelectionLength);
                caretIndex = myTextBox.SelectionStart;
            }

            // For example, Text "abcd" with characters 1 and 2 selected and "XY" pasted: removing
            // the selection gives "ad", then "XY" goes in at index 1, giving "aXYd" with the caret
            // at 3.
            newText = newText.Substring(0, caretIndex) + clipboard + newText.Substring(caretIndex, newText.Length - caretIndex);

            // An empty result, such as pasting nothing over the whole text, skips validation and
            // leaves the text and selection unchanged.
            if (!string.IsNullOrEmpty(newText))
            {
                if (!IsSymbolValid(myRegex, newText))
                {
                    e.CancelCommand();
                    e.Handled = true;
                    return;
                }

                myTextBox.Text = newText;
                myTextBox.CaretIndex = caretIndex + clipboard.Length;
            }

            e.CancelCommand();
            e.Handled = true;
        }

        /// <summary>
        /// Backspace, Delete and Space do not raise PreviewTextInput for checking, so the text they
        /// would produce is built here and the key is blocked if that text fails the pattern.
        /// </summary>
        static void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            IsPreviewTextInputRequired = true;
            TextBox myTextBox = sender as TextBox;
            string stringToInsert = string.Empty;
            string newText = string.Empty;
            // For example, "ab" with the caret at 2 and Backspace gives "a". Space with no
            // selection inserts " " at the caret, because SelectionStart equals the caret there
            // and nothing is removed.
            if (e.Key == Key.Back || e.Key == Key.Space || e.Key == Key.Delete)
            {
                if (e.Key == Key.Space)
                {
                    stringToInsert = " ";
                }
                int caretIndex = myTextBox.CaretIndex;
                var text = myTextBox.Text;

                if (myTextBox.SelectionLength > 0 || e.Key == Key.Space)
                {// Backspace or space key with any selection
                    text = text.Substring(0, myTextBox.SelectionStart) +
                            text.Substring(myTextBox.SelectionStart + myTextBox.SelectionLength);
                    caretIndex = myTextBox.SelectionStart;
                    newText = text.Substring(0, caretIndex) + stringToInsert + text.Substring(caretIndex, text.Length - caretIndex);
                }
                else if (e.Key == Key.Delete)
                {// Delete key without any selection removes the character after the caret
                    // At the end of the text the result equals the current text, which is still
                    // checked against the pattern.
                    newText = caretIndex < text.Length ? text.Remove(caretIndex, 1) : text;
                }
                else if (caretIndex > 0)
                {// Bacspace key without any selection
                    newText = text.Substring(0, caretIndex - 1) + stringToInsert + text.Substring(caretIndex, text.Length - caretIndex);
                }
                else
                {//there is nothing before the current caret index.
                    e.Handled = true;
                    return;
                }

                // Check next string is correct format or not.
                string myRegex = GetRegex(myTextBox);
                // A valid result leaves the key unhandled, so the control performs the deletion or
                // inserts the space itself.
                if (!(IsSymbolValid(myRegex, newText))) e.Handled = true;
            }
        }

        static void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            IsPreviewTextInputRequired = true;
        }

        static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input arriving after a text change, with no key down, key up or focus in between, is
            // swallowed. For a single key press, KeyDown sets the flag, this handler writes Text
            // so TextChanged clears it, and KeyUp sets it again.
            if (!IsPreviewTextInputRequired)
            {
                e.Handled = true;
                return;
            }

            TextBox myTextBox = sender as TextBox;
            string myRegex = GetRegex(myTextBox);
            var text = myTextBox.Text;

            int caretIndex = myTextBox.CaretIndex;

            if (myTextBox.SelectionLength > 0)
            {
                text = text.Substring(0, myTextBox.SelectionStart) +
                    text.Substring(myTextBox.SelectionStart + myTextBox.SelectionLength);
                caretIndex = myTextBox.SelectionStart;
            }

            string nextText = text.Substring(0, caretIndex) + e.Text + text.Substring(caretIndex, text.Length - caretIndex);

            if (!IsSymbolValid(myRegex, nextText))
            {
                e.Handled = true;
                return;
            }

            // Accepted text is written here and the event is marked handled, so the control does
            // not insert e.Text again. Writing Text raises TextChanged, which clears the shared
            // flag.
            myTextBox.Text = text.Substring(0, caretIndex) + e.Text + ((caretIndex < myTextBox.Text.Length) ? text.Substring(caretIndex) : string.Empty);
            caretIndex += e.Text.Length;

            //change Caret to next index
            myTextBox.CaretIndex = caretIndex;
            e.Handled = true;
        }

        static void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            IsPreviewTextInputRequired = true;
        }

        /// <summary>
        /// A new Regex is built on each call, and a null pattern becomes the empty pattern, which
        /// matches every string. IsMatch finds a match anywhere in the text, so a pattern must be
        /// anchored with ^ and $ to constrain the whole text.
        /// </summary>
        static bool IsSymbolValid(string regexString, string str)
        {
            Regex regex = new Regex(regexString == null ? string.Empty : regexString);
            return regex.IsMatch(str);
        }

        #endregion

        static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing the flag here is what makes PreviewTextInput refuse input until the next
            // key or focus event. The change is then reported for TextProperty through
            // CCWViewModelBase.NotifyControlTextChange.
            IsPreviewTextInputRequired = false;
            CCWViewModelBase.NotifyControlTextChange<TextBox>(sender, TextBox.TextProperty);        
        }
    }
}
