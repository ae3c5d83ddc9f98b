/*
 * Filters and reformats what users type or paste into a TextBox according to an attached Mask
 * value. Setting a mask other than Any hooks key, text-input, paste, focus and text-change
 * handlers onto the box. Typed characters are screened one at a time by IsSymbolValid. The whole
 * resulting text is then rebuilt by hand and, for numeric masks, checked by ValidateValue, which
 * parses it for the mask's type and returns an empty string on failure. All handlers are static
 * and share one flag across every masked box; key and focus events set it and text changes clear
 * it.
 */
namespace RA.CCW.UIHelper
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Diagnostics.CodeAnalysis;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

    public class CCWMaskTextBox
    {
        /// <summary>
        /// Most characters a name may have. Typing stops at this length, and a paste that would go
        /// past it is dropped.
        /// </summary>
        public const int IEAC61131MaxCharsLength = 40;

        /// <summary>
        /// Each change of Mask runs MaskChangedCallback, which is where the handlers are wired up.
        /// Reading and writing go through GetMask and SetMask.
        /// </summary>
        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.RegisterAttached("Mask", typeof(MaskType),
            typeof(CCWMaskTextBox), new FrameworkPropertyMetadata(MaskChangedCallback));

        /// <summary>
        /// Shared by every masked text box; TextChanged clears it and the next key press, key-up or
        /// focus sets it again, so only text input arriving without a key press of its own after a
        /// text change is swallowed.
        /// </summary>
        private static bool IsPreviewTextInputRequired = true;

        /// <summary>
        /// Any change to the text, including those made by the handlers below, clears the shared
        /// flag. The box and its Text property are then handed to the view model base for
        /// notification.
        /// </summary>
        private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            CCWMaskTextBox.IsPreviewTextInputRequired = false;
            CCWViewModelBase.NotifyControlTextChange<TextBox>(sender, TextBox.TextProperty);
        }

        public static MaskType GetMask(DependencyObject obj)
        {
            return (MaskType)obj.GetValue(MaskProperty);
        }
        public static void SetMask(DependencyObject obj, MaskType value)
        {
            obj.SetValue(MaskProperty, value);
        }

        private static void MaskChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The handlers of the old mask are taken off first, so a new mask never adds them twice
            // and Any leaves none.
            if (d is TextBox)
            {
                (d as TextBox).PreviewTextInput -= TextBox_PreviewTextInput;
                (d as TextBox).PreviewKeyDown -= TextBox_PreviewKeyDown;
                (d as TextBox).PreviewKeyUp -= TextBox_PreviewKeyUp;
                (d as TextBox).TextChanged -= TextBox_TextChanged;
                (d as TextBox).GotFocus -= TextBox_GotFocus;
                (d as TextBox).LostKeyboardFocus -= TextBox_LostKeyboardFocus;
                DataObject.RemovePastingHandler((d as TextBox), TextBoxPastingEventHandler);
            }
            var textBox = d as TextBox;
            if (textBox == null)
            {
                return;
            }
            // Under Any no handler stays attached, so the box takes input unfiltered, and
            // ValidateTextBox leaves its text as it is.
            if (((MaskType)e.NewValue) != MaskType.Any)
            {
                textBox.PreviewTextInput += TextBox_PreviewTextInput;
                textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
                textBox.PreviewKeyUp += TextBox_PreviewKeyUp;
                textBox.TextChanged += TextBox_TextChanged;
                textBox.GotFocus += TextBox_GotFocus;
                textBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;

                DataObject.AddPastingHandler(textBox, TextBoxPastingEventHandler);
            }

            // Text already in the box is normalized to the new mask right away; for a numeric
            // mask, text that does not parse becomes empty, e.g. "abc" under Integer becomes "".
            ValidateTextBox(textBox);
        }


        private static void ValidateTextBox(TextBox textBox)
        {
            if (GetMask(textBox) != MaskType.Any)
            {
                textBox.Text = ValidateValue(GetMask(textBox), textBox.Text);
            }
        }

        private static void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Writes the current text to the binding source when keyboard focus leaves; when Text
            // has no binding, nothing happens.
            var be = BindingOperations.GetBindingExpression(textBox, TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
            }
        }

        private static void TextBoxPastingEventHandler(object sender, DataObjectPastingEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Non-string clipboard data is taken as empty text.
            string pasteText = e.DataObject.GetData(typeof(string)) as string ?? string.Empty;

            // Capture the text before the caret
            // this will be the basis for the tentative text.

            int position = textBox.CaretIndex;

            string oldText = textBox.Text;

            // A selection is cut out first, so the pasted text replaces it and goes in where the
            // selection began.
            if (textBox.SelectionLength > 0)
            {
                // The user has selected text
                // Get the selected text
                // Capture the position where the selection starts
                // Subtract the selected text

                oldText = oldText.Substring(0, textBox.SelectionStart) + oldText.Substring(textBox.SelectionStart + textBox.SelectionLength);
                position = textBox.SelectionStart;
            }

            // With text "12", caret 1 and "3" pasted under Integer, this gives "132", which is
            // then checked and placed with the caret at 2.
            string tentativeText = oldText.Substring(0, position) + pasteText + oldText.Substring(position, oldText.Length - position);

            // An empty result means the pasted text did not make a valid value, e.g. letters
            // pasted into an Integer box, and the box is then left unchanged.
            tentativeText = ValidateValue(GetMask(textBox), tentativeText);

            if (!String.IsNullOrEmpty(tentativeText))
            {
                // The pasting operation has passed validation

                // Names longer than the symbol length limit are rejected
                if (GetMask(textBox) == MaskType.IEC61131Name && tentativeText.Length > CCWMaskTextBox.IEAC61131MaxCharsLength)
                {
                    e.CancelCommand();
                    e.Handled = true;
                    return;
                }

                textBox.Text = tentativeText;

                // For Single and Double the text set is the converter's result, which may differ
                // in length from the pasted text; when it holds an E, the caret goes to the end
                // instead of after the pasted part.
                if (GetMask(textBox) == MaskType.Single || GetMask(textBox) == MaskType.Double)
                {
                    if (textBox.Text.Contains("E"))
                    {
                        textBox.CaretIndex = textBox.Text.Length;
                    }
                    else
                    {
                        textBox.CaretIndex = position + pasteText.Length;
                    }
                }
                else
                {
                    textBox.CaretIndex = position + pasteText.Length;
                }
            }

            // The paste command is cancelled both when the text was applied above and when it was
            // rejected, so WPF does not insert the clipboard text a second time.
            e.CancelCommand();
            e.Handled = true;
        }

        private static void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            e.Handled = false;
            // A real key press re-arms the shared flag for the next PreviewTextInput.
            IsPreviewTextInputRequired = true;

            MaskType mask = GetMask(textBox);

            switch (mask)
            {
                case MaskType.Any:
                    break;

                case MaskType.Integer:
                case MaskType.Single:
                case MaskType.IEC61131Name:
                case MaskType.Byte:
                case MaskType.UShort:
                case MaskType.UInt:
                case MaskType.SByte:
                case MaskType.Short:
                case MaskType.Int64:
                case MaskType.UInt64:
                case MaskType.Double:
                    // Handling Space at key-down keeps spaces out of the text for every mask but
                    // Any.
                    if (e.Key == Key.Space)
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }

        private static void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Key release also re-arms the flag.
            IsPreviewTextInputRequired = true;
        }
        private static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!IsPreviewTextInputRequired)
            {
                e.Handled = true;
                return;
            }

            TextBox textBox = sender as TextBox;

            // IsSymbolValid screens only the typed string; the effect on the whole value is
            // checked further down.
            bool isValid = IsSymbolValid(GetMask(textBox), e.Text);

            // Incorrect text is not used at first try . it may run into multiple 
            //previewtext events call and evaluated multiple times. preventing 
            //change in textbox text at first evaluation.
            e.Handled = !isValid;

            // The new text is built by hand in oldText and position and written to the box at the
            // end.
            if (isValid)
            {
                // Valid char is input

                int position = textBox.CaretIndex;
                string oldText = textBox.Text;
                bool isSelectionRequired = false;
                int selectionLength = 0;

                // A selection is removed first, so the typed character replaces it.
                if (textBox.SelectionLength > 0)
                {
                    // The user has selected text
                    // Get the selected text
                    // Capture the position where the selection starts
                    // Subtract the selected text

                    oldText = oldText.Substring(0, textBox.SelectionStart) + oldText.Substring(textBox.SelectionStart + textBox.SelectionLength);
                    position = textBox.SelectionStart;
                }
                #region Decimal or Dot Entered

                // The culture's decimal separator gets its own handling, which can add a zero
                // before it or after it.
                if (e.Text == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
                {
                    // A dot was entered
                    // Try to find an existing dot in the old text
                    int firstDotIndex = oldText.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

                    if (firstDotIndex > 0)
                    {
                        // An existing dot found
                        // Ignore it
                        e.Handled = true;
                        return;
                    }
                    else if (position == 0)
                    {
                        // The dot was entered at the first position
                        // Just add '0' to the left
                        oldText = "0" + oldText;
                        // Typing the separator before "5" gives "05" here with position 1; the
                        // general insertion below then makes "0.5" with the caret at 2.
                        position++;
                    }
                    else if (position == 1 && string.Empty + oldText[0] == NumberFormatInfo.CurrentInfo.NegativeSign)
                    {
                        // The dot was entered at the second position meanwhile there is minus sign left
                        // Add '0' between in forntnt of old text
                        oldText = NumberFormatInfo.CurrentInfo.NegativeSign + "0" + oldText.Substring(1);
                        // Likewise, "-5" with the caret after the minus becomes "-05" here and
                        // "-0.5" after insertion.
                        position++;
                    }

                    // Entered at the end, a separator and a zero are appended and the zero is
                    // selected, so the next digit replaces it: "12" with caret 2 becomes "12.0"
                    // with caret 3 and one character selected.
                    if (position == oldText.Length)
                    {
                        // The dot was entered at the last position
                        // Select zero after the dot
                        selectionLength = 1;
                        // isSelectionRequired skips the general insertion below, since the
                        // separator is already placed.
                        isSelectionRequired = true;
                        oldText = oldText + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + "0";
                        position++;
                    }
                }
                #endregion

                #region Minus Entered

                else if (e.Text == NumberFormatInfo.CurrentInfo.NegativeSign)
                {
                    // A minus was entered

                    isSelectionRequired = true;

                    // The minus toggles the sign wherever the caret is: it is removed if present,
                    // otherwise put in front, e.g. "12" becomes "-12" with the caret moved one
                    // place right.
                    if (textBox.Text.Contains(NumberFormatInfo.CurrentInfo.NegativeSign))
                    {
                        // Remove minus from old text
                        oldText = oldText.Replace(NumberFormatInfo.CurrentInfo.NegativeSign, string.Empty);

                        if (position != 0)
                        {
                            position--;
                        }
                    }
                    else
                    {
                        // Add minus to left the old text
                        oldText = NumberFormatInfo.CurrentInfo.NegativeSign + textBox.Text;
                        position++;
                    }
                }
                #endregion

                #region Digital Entered

                else
                {
                    // A digit was entered
                    
                    MaskType mask = GetMask(textBox);

                    // Numeric masks test the text as it would be with the digit added. If
                    // ValidateValue rejects it, e.g. "25" plus "6" under Byte giving "256", the
                    // digit is dropped.
                    switch (mask)
                    {
                        case MaskType.Integer:
                        case MaskType.SByte:
                        case MaskType.Short:
                        case MaskType.Int64:
                        case MaskType.Single:
                        case MaskType.Double:
                        case MaskType.Byte:
                        case MaskType.UShort:
                        case MaskType.UInt:
                        case MaskType.UInt64:
                           
                            string tentativeText = oldText.Substring(0, position) + e.Text + oldText.Substring(position, oldText.Length - position);
                            if (!String.IsNullOrEmpty(ValidateValue(mask, tentativeText)))
                            {
                                break;
                            }
                            else 
                            {
                                e.Handled = true;
                                return;
                            }
                           
                        case MaskType.IEC61131Name:
                            // Names stop taking characters once the text, less any selection, is
                            // at the limit.
                            if (oldText.Length >= IEAC61131MaxCharsLength)
                            {
                                e.Handled = true;
                                return;
                            }
                            else
                                break;
                    }
                }
                #endregion

                // Just combine the old text and the new character

                if (!isSelectionRequired)
                {
                    // The character goes in at position and the caret moves past it.
                    oldText = oldText.Substring(0, position) + e.Text + (position < oldText.Length ? oldText.Substring(position) : string.Empty);
                    position++;
                }

                #region Remove Leading Zeros From Output

                // Remove all of the leading zeros from the beginning of the string
                while (oldText.Length > 1 && oldText[0] == '0')
                {
                    // If the next character after the decimal separator is a zero

                    if ((string.Empty + oldText[1]) != NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
                    {
                        // Then remove the first digit
                        oldText = oldText.Substring(1);

                        // Each dropped zero moves the caret one place left, e.g. "05" with caret 2
                        // becomes "5" with caret 1. A zero before the separator stays, so "0.5" is
                        // kept.
                        if (position > 0)
                        {
                            position--;
                        }
                    }
                    else
                    {
                        // It's a decimal

                        // Break out of the loop so that the test to see if
                        // the text should be validated doesn't also fail
                        break;
                    }
                }

                // A zero after a leading minus is dropped in the same way unless a separator
                // follows, e.g. "-05" becomes "-5".
                while (oldText.Length > 2 &&
                    (string.Empty + oldText[0] == NumberFormatInfo.CurrentInfo.NegativeSign) &&
                    (oldText[1] == '0') &&
                    (string.Empty + oldText[2] != NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
                {
                    oldText = NumberFormatInfo.CurrentInfo.NegativeSign + oldText.Substring(2);

                    if (position > 1)
                    {
                        position--;
                    }
                }

                #endregion

                // Position is clamped to the text length before it becomes the caret.
                if (position > oldText.Length)
                {
                    position = oldText.Length;
                }

                // Setting Text raises TextChanged, which clears the shared flag until the next key
                // or focus event.
                textBox.Text = oldText;
                textBox.CaretIndex = position;
                textBox.SelectionStart = position;
                textBox.SelectionLength = selectionLength;
                // Handled stops WPF from inserting the character again, since it is already in
                // Text.
                e.Handled = true;
            }
            else
            {
                // Invalid char is input
                // Just ignore it.
                e.Handled = true;
            }
        }

        private static void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus re-arms the flag so the first input in a newly entered box is processed.
            IsPreviewTextInputRequired = true;
        }

        /// <summary>
        /// Returns the trimmed text in canonical form when it parses for the mask's type under the
        /// current culture, and an empty string otherwise. The paste and digit paths treat empty as
        /// rejected.
        /// </summary>
        private static string ValidateValue(MaskType mask, string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            value = value.Trim();

            switch (mask)
            {
                
                case MaskType.Integer:

                    int vInt = 0;

                    // Round-tripping through the value normalizes the text, so "007" returns "7",
                    // while "2147483648" does not fit an int and returns empty.
                    if (int.TryParse(value, out vInt))
                    {
                        return vInt.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.Single:

                    float vSingle = 0;

                    if (Single.TryParse(value, out vSingle))
                    {
                        NumericValueConverter c = new NumericValueConverter();
                        // The parsed value itself is not returned; the trimmed text goes through
                        // NumericValueConverter.ConvertBack, and the string form of that result is
                        // returned.
                        return c.ConvertBack(value, typeof(float), null, CultureInfo.CurrentCulture).ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.Double:

                    double vDouble = 0;

                    if (double.TryParse(value, out vDouble))
                    {
                        NumericValueConverter c = new NumericValueConverter();
                        // As for Single, the returned string comes from ConvertBack rather than
                        // from the parsed value.
                        return c.ConvertBack(value, typeof(double), null, CultureInfo.CurrentCulture).ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.Byte:

                    byte vByte = 0;

                    // Unsigned types reject a negative value, e.g. "-1" fails here and returns
                    // empty.
                    if (byte.TryParse(value, out vByte))
                    {
                        return vByte.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.SByte:

                    sbyte vSByte = 0;

                    if (sbyte.TryParse(value, out vSByte))
                    {
                        return vSByte.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.Short:

                    short vShort = 0;

                    if (short.TryParse(value, out vShort))
                    {
                        return vShort.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.UShort:

                    UInt16 vUShort = 0;

                    if (UInt16.TryParse(value, out vUShort))
                    {
                        return vUShort.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.UInt:

                    UInt32 vUInt = 0;

                    if (UInt32.TryParse(value, out vUInt))
                    {
                        return vUInt.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.Int64:

                    Int64 vInt64 = 0;

                    if (Int64.TryParse(value, out vInt64))
                    {
                        return vInt64.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }

                case MaskType.UInt64:

                    UInt64 vUInt64 = 0;

                    if (UInt64.TryParse(value, out vUInt64))
                    {
                        return vUInt64.ToString();
                    }
                    else
                    {
                        return string.Empty;
                    }
                case MaskType.IEC61131Name:
                    // A name is kept only when each of its characters is valid in a name.
                    return value.All(c => IsIEC61131Valid(c.ToString())) ? value : string.Empty;
                default:
                    // Any is returned trimmed but otherwise unchecked.
                    return value;
            }
        }

        /// <summary>
        /// Screens one typed string. Signed integer masks also allow the minus, Single and Double
        /// also the decimal separator and minus, and names use IsIEC61131Valid. Any numeric mask
        /// then accepts a string of digits only.
        /// </summary>
        private static bool IsSymbolValid(MaskType mask, string str)
        {
            switch (mask)
            {
                case MaskType.Any:

                    return true;

                case MaskType.Integer:
                case MaskType.SByte:
                case MaskType.Short:
                case MaskType.Int64:

                    if (NumberFormatInfo.CurrentInfo.NegativeSign == str)
                    {
                        return true;
                    }

                    break;

                case MaskType.Single:
                case MaskType.Double:

                    if (str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator || str == NumberFormatInfo.CurrentInfo.NegativeSign)
                    {
                        return true;
                    }

                    break;

                case MaskType.IEC61131Name:

                    if (IsIEC61131Valid(str))
                    {
                        return true;
                    }
                    break;
            }

            if (mask.Equals(MaskType.SByte) || mask.Equals(MaskType.Byte) || mask.Equals(MaskType.Short) || mask.Equals(MaskType.UShort) || 
                mask.Equals(MaskType.Integer)|| mask.Equals(MaskType.UInt) || mask.Equals(MaskType.Int64) || mask.Equals(MaskType.UInt64) ||
                mask.Equals(MaskType.Single) || mask.Equals(MaskType.Double))
            {
                foreach (char digit in str)
                {
                    // char.IsDigit accepts any Unicode decimal digit, not only 0 to 9. An empty
                    // string passes, because the loop finds nothing to reject.
                    if (!char.IsDigit(digit))
                    {
                        return false;
                    }
                }

                return true;
            }

            // A name whose character failed the test ends here as false.
            return false;
        }

        private static bool IsIEC61131Valid(string str)
        {
            // The pattern is not anchored, so it matches when any character of the string is a
            // letter, digit, underscore or backspace. ValidateValue calls it one character at a
            // time.
            return Regex.IsMatch(str, "[a-zA-Z0-9_\b]");
        }
    }
}
