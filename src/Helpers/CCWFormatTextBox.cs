using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Text.RegularExpressions;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.Helpers
{
	/// <summary>
	/// Attached property that restricts the text of a TextBox to a regular expression.
	/// The following in the text box the validations shall be done.
	/// a. onkeypress
	/// b. onpaste
	/// c. Backspace, Delete and Space key down
	/// </summary>
	public class CCWFormatTextBox
	{
		#region Properties 

		/// <summary>
		/// Setting Regex on a TextBox wires up every input path so the whole resulting text must
		/// match the pattern.
		/// </summary>
		public static readonly DependencyProperty RegexProperty =
			DependencyProperty.RegisterAttached(
			 "Regex",
			 typeof(string),
			 typeof(CCWFormatTextBox),
			 new FrameworkPropertyMetadata(RegexChangedCallback));
		#endregion

		public static string GetRegex(DependencyObject obj)
		{
			return (string)obj.GetValue(RegexProperty);
		}

		public static void SetRegex(DependencyObject obj, string value)
		{
			obj.SetValue(RegexProperty, value);
		}

		#region EventHandlers

		/// <summary>
		/// When the Regex Property is set a change occurs and an Event Handler is attached for each of the events.
		/// </summary>
		private static void RegexChangedCallback(DependencyObject d,
		DependencyPropertyChangedEventArgs e)
		{
			//Cleanup of previously attached handlers to avoid duplicates
			if (d is TextBox)
			{    
				(d as TextBox).PreviewTextInput -= TextBox_PreviewTextInput;
				(d as TextBox).PreviewKeyDown -= TextBox_PreviewKeyDown;
				(d as TextBox).PreviewKeyUp -= TextBox_PreviewKeyUp;
				(d as TextBox).TextChanged -= TextBox_TextChanged;
				(d as TextBox).GotFocus -= TextBox_GotFocus;
				(d as TextBox).LostKeyboardFocus -= TextBox_LostKeyboardFocus;
				// Detaching first means a second Regex change does not attach every handler twice.
				DataObject.RemovePastingHandler(d as TextBox,TextBoxPastingEventHandler);
			}
			//New Value
			TextBox textBox = d as TextBox;
			if (textBox == null)
				return;

			textBox.PreviewTextInput += TextBox_PreviewTextInput;
			textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
			textBox.PreviewKeyUp += TextBox_PreviewKeyUp;
			textBox.TextChanged += TextBox_TextChanged;
			textBox.GotFocus += TextBox_GotFocus;
			textBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;
			DataObject.AddPastingHandler(textBox, TextBoxPastingEventHandler);
		}

		/// <summary>
		/// TextChanged clears the shared flag so that a key press does not insert a character
		/// twice; the next key press sets it again.
		/// </summary>
		private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			//to avoid duplicating the character update until the key is released.
			IsPreviewTextInputRequired = false;

			//notify text change to viewmodel
			CCWViewModelBase.NotifyControlTextChange<TextBox>(sender, TextBox.TextProperty);
		}

		private static void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			BindingExpression be = BindingOperations.GetBindingExpression(sender as TextBox, TextBox.TextProperty);
			if (be != null)
			{
				// Update source with latest data.
				be.UpdateSource();
			}
		}

		/// <summary>
		/// Event handling method to handle TextBox pasting events.
		/// </summary>
		private static void TextBoxPastingEventHandler(object sender, DataObjectPastingEventArgs e)
		{
			//Sender become TextBox
			TextBox textBox = sender as TextBox;

			//Get Regex
			var regex = GetRegex(textBox);

			//Get Caret Position
			int caretIndex = textBox.CaretIndex;

			//Get the Data from pasted object
			var data = e.DataObject.GetData(typeof(string)) as string ?? string.Empty;

			//If Pasted Text
			//Get text textBox
			var text = textBox.Text;

			//if Exiting text selected
			//remove the selected text first
			if (textBox.SelectionLength > 0)
			{
				// The selection is removed before inserting, which is how a paste replaces
				// selected text.
				text = text.Substring(0, textBox.SelectionStart) +
					   text.Substring(textBox.SelectionStart + textBox.SelectionLength);
				caretIndex = textBox.SelectionStart;
			}
			// insert the new text and create the resulting string
			string pasteString = text.Substring(0, caretIndex) + data +
								text.Substring(caretIndex, text.Length - caretIndex);

			//if filed not empty
			if (!string.IsNullOrEmpty(pasteString))
			{ 
				//do the regex check for paste string
				if (!IsSymbolValid(regex, pasteString))
				{
					// An invalid result cancels the paste and leaves the text unchanged.
					e.CancelCommand();
					e.Handled = true;
					return;
				}

				//Assign the new caret position in front of the pasted data 
				textBox.Text = pasteString;
				// The caret is placed just after the pasted text. For example, caret 2 with pasted
				// "abc" puts the caret at 5.
				textBox.CaretIndex = caretIndex + data.Length;
			}

			// The built-in paste is always cancelled, because valid text has already been inserted
			// by hand.
			e.CancelCommand();
			e.Handled = true;
		}

		/// <summary>
		/// Event handler for the following keys
		/// a.Backspace and 
		/// b.SpaceKey
		///one can be held for a longer period.it is handled here
		/// </summary>
		private static void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Backspace and Space raise no PreviewTextInput, so the text they would produce is
			// checked here instead.
			IsPreviewTextInputRequired = true;
			TextBox t = sender as TextBox;

			string constructedString = string.Empty;
			string stringToInsert = string.Empty;

			if (e.Key == Key.Back || e.Key == Key.Space || e.Key == Key.Delete)
			{ 
				//Preapare the substring to do regex matching
				if (e.Key == Key.Space)
					stringToInsert = " ";

				int caretIndex = t.CaretIndex;
				string textField = t.Text;
				// Space always replaces the selection, which may be empty, at the caret. Backspace
				// with a selection deletes just the selection.
				if (t.SelectionLength > 0 || e.Key == Key.Space)
				{
					textField = textField.Substring(0, t.SelectionStart) +
					   textField.Substring(t.SelectionStart + t.SelectionLength);
					caretIndex = t.SelectionStart;

					// Removes the character before the caret. For example, "abc" with caret 2
					// becomes "ac".
					constructedString = textField.Substring(0, caretIndex) +
							 stringToInsert + textField.Substring(caretIndex, textField.Length - caretIndex);
				}
				else if (e.Key == Key.Delete)
				{
					//remove the character after the caret
					constructedString = caretIndex < textField.Length ? textField.Remove(caretIndex, 1) : textField;
				}
				else if (caretIndex > 0)
				{
					//remove the character in front of the caret
					constructedString = textField.Substring(0, caretIndex - 1) +
								  stringToInsert + textField.Substring(caretIndex, textField.Length - caretIndex);
				}
				else
				{
					// Backspace at position 0 with no selection does nothing, so the key is
					// swallowed.
					e.Handled = true;
					return;
				}

				var regex = GetRegex(t);
				if (!IsSymbolValid(regex, constructedString))
				{ 
					e.Handled = true;
					return;
				}
			}

		}

		/// <summary>
		/// Re-enable the text input handling once a key is released
		/// </summary>
		private static void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			// The flag is shared by all TextBoxes with Regex set, since it is static.
			IsPreviewTextInputRequired = true;
		}

		/// <summary>
		/// Checks the text that would result from the input and inserts it by hand when it matches.
		/// The default insertion is always suppressed.
		/// </summary>
		private static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			//if the text has changed since the last key press, key release or focus, cancel the preview text input event
			if (!IsPreviewTextInputRequired)
			{
				e.Handled = true;
				return;
			}

			//Sender become TextBox
			TextBox textBox = sender as TextBox;

			//Get Regex
			//Regex not a Fixed String, it can be change during the usage
			var regex = GetRegex(textBox);

			//Get Caret Position
			string textField = textBox.Text;
			int caretIndex = textBox.CaretIndex;

			//Get char
			//if Exiting text selected
			//remove the selected text first
			if (textBox.SelectionLength > 0)
			{
				textField = textField.Substring(0, textBox.SelectionStart) +
					 textField.Substring(textBox.SelectionStart + textBox.SelectionLength);
				caretIndex = textBox.SelectionStart;
			}

			// insert the new text and create the resulting string
			string constructedString = textField.Substring(0, caretIndex) + e.Text +
								textField.Substring(caretIndex, textField.Length - caretIndex);

			//do the regex check
			if (!IsSymbolValid(regex, constructedString))
			{ 
				//regex not matched
				e.Handled = true;
				return;
			}

			//update the text with selected removal
			textBox.Text = textField.Substring(0, caretIndex) + e.Text +
						  (caretIndex < textBox.Text.Length ? textField.Substring(caretIndex) : string.Empty);

			//Assign the new caret position in front of the inserted text
			caretIndex += e.Text.Length;
			textBox.CaretIndex = caretIndex;

			e.Handled = true;
		}

		private static void TextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			IsPreviewTextInputRequired = true;
		}

		#endregion

		#region Helper Method
		/// <summary>
		/// A null pattern becomes an empty pattern, which matches any string. Note that IsMatch
		/// succeeds on partial matches unless the pattern is anchored.
		/// </summary>
		private static bool IsSymbolValid(string regexString, string str)
		{
			Regex regex = new Regex(regexString == null ? string.Empty : regexString);
			return regex.IsMatch(str);
		}
		#endregion

		#region Members 

		/// <summary>
		/// Variable used to check if PreviewTextInput has to be cancelled. It is cleared when the text changes
		/// and set again when a key is pressed or released or the TextBox gets the focus.
		/// </summary>
		private static bool IsPreviewTextInputRequired = true;

		#endregion

	}
}
