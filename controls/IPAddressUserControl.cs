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
            entry.TextChanged += (s, e) => IPAddress = IsEmpty ? "0.0.0.0" : entry.Text.Trim();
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
