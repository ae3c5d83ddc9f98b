/*
 * Code-behind for a remote LCD settings view that previews a boot message as it would wrap on the
 * display. Loading the control, editing the message and changing the font selection all lead to
 * SetPreviewContent. That method shows one of three preview canvases and fills its text block with
 * the message cut into fixed-width lines by CutIntoSetsOf. Other handlers point context help at
 * this control, open the serial settings page, act on minus keys in the display-time box and pick
 * a minimum height by project version.
 */
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWHelpContext;
using System.Windows.Input;
using System.Windows.Navigation;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using System.Diagnostics.CodeAnalysis;
using System;
using RA.CCW.Micro800.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RemoteLCDUI
{
    /// <summary>
    /// Interaction logic for RemoteLCDControl.xaml
    /// </summary>
    public partial class RemoteLCDControl
    {
        /// <summary>
        /// Minimum heights in device-independent units chosen by SetMinHeight: the taller value
        /// when the project version is R8, the shorter one otherwise.
        /// </summary>
        private const int MinHeightFromR8 = 650;
        private const int MinHeightBeforeR8 = 530;

        #region Constructor
        public RemoteLCDControl()
        {
            this.InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Text beyond MaxLength (bound to the font's maximum length) is cut off before the preview is
        /// rebuilt, so the preview never shows characters past that limit (0 = not bound yet).
        /// </summary>
        private void FontList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (BootMessageTextBox.MaxLength > 0 && BootMessageTextBox.Text.Length > BootMessageTextBox.MaxLength)
            {
                // Assigning Text raises TextChanged, which already rebuilds the preview once; the
                // call below still covers the case where no cut was needed.
                BootMessageTextBox.Text = BootMessageTextBox.Text.Substring(0, BootMessageTextBox.MaxLength);
            }
            SetPreviewContent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Follows the link by moving the feature pages to the serial category, without using
            // the link's own target URI.
            FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_Serial);
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // Each mouse entry resolves the topic registered under this control's key and makes it
            // the current context-help keyword.
            string helpTopic = HelpTopicProvider.Instance.GetTopic("RemoteLCDControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }

        /// <summary>
        /// To set the preview content based on the selected Font Size.
        /// </summary>
        private void SetPreviewContent()
        {
            // Only a selected string that equals one of the three localized font names changes the
            // preview; any other item, or no selection, leaves the canvases and their texts as
            // they were.
            if (FontList.SelectedItem != null)
            {
                if (FontList.SelectedItem is string)
                {
                    if (FontList.SelectedItem.ToString().Equals(PresentationAndUIRes.RemoteLCD_CBM_FONT_Large))
                    {
                        ExtraLargeCanvas.Visibility = Visibility.Collapsed;
                        SmallCanvas.Visibility = Visibility.Collapsed;
                        LargeCanvas.Visibility = Visibility.Visible;
                        InsertNewLineInLargeTextBlock();
                    }
                    else if (FontList.SelectedItem.ToString().Equals(PresentationAndUIRes.RemoteLCD_CBM_FONT_Small))
                    {
                        ExtraLargeCanvas.Visibility = Visibility.Collapsed;
                        LargeCanvas.Visibility = Visibility.Collapsed;
                        SmallCanvas.Visibility = Visibility.Visible;
                        InsertNewLineInSmallTextBlock();
                    }
                    else if (FontList.SelectedItem.ToString().Equals(PresentationAndUIRes.RemoteLCD_CBM_FONT_ExtraLarge))
                    {
                        ExtraLargeCanvas.Visibility = Visibility.Visible;
                        LargeCanvas.Visibility = Visibility.Collapsed;
                        SmallCanvas.Visibility = Visibility.Collapsed;
                        InsertNewLineInExtraLargeTextBlock();
                    }
                }
            }
        }

        /// <summary>
        /// Split the preview text into lines of 24 chars, each line.
        /// </summary>
        private void InsertNewLineInLargeTextBlock()
        {
            var preview = BootMessageTextBox.Text;
            // Large and Small previews both wrap at 24 characters; only ExtraLarge below uses 12.
            LargeTextBlock.Text = string.Join(Environment.NewLine, CutIntoSetsOf(preview, 24).ToArray());
        }
        private void InsertNewLineInSmallTextBlock()
        {
            var preview = BootMessageTextBox.Text;
            SmallTextBlock.Text = string.Join(Environment.NewLine, CutIntoSetsOf(preview, 24).ToArray());
        }
        private void InsertNewLineInExtraLargeTextBlock()
        {
            var preview = BootMessageTextBox.Text;
            // Example: a 30-character message becomes three lines here, of 12, 12 and 6
            // characters.
            ExtraLargeTextBlock.Text = string.Join(Environment.NewLine, CutIntoSetsOf(preview, 12).ToArray());
        }

        /// <summary>
        /// Cut the string into chunks of required length
        /// </summary>
        /// <param name="value">value string</param>
        /// <param name="interval">interval</param>
        /// <returns>Values based on the required chunk length</returns>
        public static IEnumerable<String> CutIntoSetsOf(String value, Int32 interval)
        {
            Int32 surplus = value.Length % interval;
            // The second term adds one chunk only when a remainder exists: surplus / surplus is 1,
            // and a zero surplus gets divisor 1 so the term is 0. Example: 30 characters at 24
            // gives 30 / 24 = 1 plus 6 / 6 = 1, two chunks; an empty string gives zero chunks and
            // an empty preview.
            String[] result = new String[value.Length / interval + surplus / ((1 > surplus) ? 1 : surplus)];
            for (Int32 i = 0; i < result.Length; i++)
            {
                // Each chunk starts at i * interval and takes interval characters or whatever
                // remains, so the last chunk of the 30-at-24 example holds 6; chunks are produced
                // lazily as the caller enumerates.
                yield return value.Substring(i * interval,
                                             interval < value.Length - i * interval ? interval : value.Length - i * interval);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Builds the preview on load, so one appears without waiting for an edit or a font
            // change.
            SetPreviewContent();
        }

        private void BootMessageTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetPreviewContent();
        }

        private void BootMessageTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void BootMessageTextBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void displaytimetextbox_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks the key event handled only for the main-keyboard and numeric-pad minus keys;
            // every other key passes on unhandled.
            e.Handled = e.Key == Key.OemMinus || e.Key == Key.Subtract;
        }

        /// <summary>
        /// function to set the MinHeight of LCD control 
        /// </summary>
        /// <param name="isProjectVersionR8"></param>
        public void SetMinHeight(bool isProjectVersionR8)
        {
            if (isProjectVersionR8)
                this.MinHeight = MinHeightFromR8;
            else
                this.MinHeight = MinHeightBeforeR8;
        }
    }
}
