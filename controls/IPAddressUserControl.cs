using System.Windows;
using System.Windows.Controls;

namespace RA.CCW.CustomControls
{
    /// <summary>
    /// An entry for a dotted IPv4 address; an empty entry reads as "0.0.0.0".
    /// </summary>
    public class IPAddressUserControl : UserControl
    {
        public static readonly DependencyProperty IPAddressProperty = DependencyProperty.Register("IPAddress", typeof(string), typeof(IPAddressUserControl),
            new FrameworkPropertyMetadata("0.0.0.0", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIPAddressChanged));

        private readonly TextBox entry = new TextBox { MinWidth = 110 };

        public IPAddressUserControl()
        {
            // Only an empty box or a whole dotted address reaches the binding: a view model that refuses the partial
            // text of a keystroke would otherwise write its old value back into the box while the user types.
            entry.TextChanged += (s, e) =>
            {
                System.Net.IPAddress parsed;
                string text = entry.Text.Trim();
                if (IsEmpty || (text.Split('.').Length == 4 && System.Net.IPAddress.TryParse(text, out parsed)))
                {
                    IPAddress = IsEmpty ? "0.0.0.0" : text;
                }
            };
            Content = entry;
        }

        public string IPAddress { get { return (string)GetValue(IPAddressProperty); } set { SetValue(IPAddressProperty, value); } }

        public bool IsEmpty { get { return entry.Text.Trim().Length == 0; } }

        public void SetFocus()
        {
            entry.Focus();
            entry.SelectAll();
        }

        private static void OnIPAddressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (IPAddressUserControl)d;
            string text = (string)e.NewValue ?? string.Empty;
            if (control.entry.Text.Trim() != text && !(control.IsEmpty && text == "0.0.0.0"))
                control.entry.Text = text;
        }
    }
}
