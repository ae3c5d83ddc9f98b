/*
 * Code-behind for the General page. It points the help context at this page when the mouse enters,
 * and it filters what can be entered into the name box by typing, pasting or the Space key. When
 * that box loses focus, non-empty text is pushed to the bound source, while empty text is replaced
 * by the source value again.
 */
using TorvaZa.GarriTia.CCWHelpContext;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.GeneralUI
{
    /// <summary>
    /// Interaction logic for GeneralPageControl.xaml
    /// </summary>
    public partial class GeneralPageControl : System.Windows.Controls.UserControl
    {
        public GeneralPageControl()
        {
            InitializeComponent();
            // Pasting does not raise PreviewTextInput, so clipboard text needs its own check
            // through the same Validate rules.
            DataObject.AddPastingHandler(this.nameValue, TextBoxPastingEventHandler);
        }

        #region Handle mouse click events

        /// <summary>
        /// Presumably wired in XAML; it resets the help keyword on every mouse entry, not only on
        /// focus.
        /// </summary>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string ccwGeneralControl = "GeneralPageControl";
            string topic = HelpTopicProvider.Instance.GetTopic(ccwGeneralControl);
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }

        #endregion

        #region Validations

        private void nameValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the newly typed characters are checked, not the resulting field. A rejected
            // input is marked handled so it never reaches the TextBox.
            e.Handled = !Validate(e.Text);
        }
        /// <summary>
        /// Event handling method to handle TextBox pasting events.
        /// </summary>
        private void TextBoxPastingEventHandler(object sender, DataObjectPastingEventArgs e)
        {
            string clipboardText = e.DataObject.GetData(typeof(string)) as string;
            // The clipboard text is checked on its own; the text already in the box is not checked
            // again.
            if (!Validate(clipboardText))
            {
                e.CancelCommand();
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Returns true only for a non-blank string with no space and none of the characters listed
        /// below. For example "Ctrl_1" passes, "a b" fails on the space, "a/b" fails on the slash,
        /// and "   " or null fails the first test.
        /// </summary>
        private bool Validate(string str)
        {
            string invalidChars = "\\/:*?\"<>|";
            char[] invalidCharArray = invalidChars.ToCharArray();
            if (str == null || String.IsNullOrEmpty(str.Trim()))
            {
                return false;
            }

            if (str.Contains(" "))
            {
                return false;
            }

            if (str.IndexOfAny(invalidCharArray) != -1)
            {
                return false;
            }

            return true;
        }

        private void nameValue_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox target = sender as TextBox;
            BindingExpression be = BindingOperations.GetBindingExpression(target, TextBox.TextProperty);
            // Only a TextBox whose Text is data-bound is handled; anything else is left alone.
            if (target != null && be != null)
            {
                // An empty name is never written back. UpdateTarget refills the box from the
                // source, so clearing the field and tabbing away restores the previous name.
                if (!string.IsNullOrEmpty(target.Text))
                {
                    // Update source if the TextBox text is not empty
                    be.UpdateSource();
                }
                else
                {
                    // Revert TextBox text if it is empty
                    be.UpdateTarget();
                }
            }
        }
        /// <summary>
        /// Handler that blocks the Space key in the name textbox.
        /// </summary>
        private void nameValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space does not come through PreviewTextInput, so it is blocked here at key level.
            e.Handled = (e.Key == Key.Space);
        }
        #endregion
    }
}
