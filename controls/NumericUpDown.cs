using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace RA.CCW.CustomControls
{
    /// <summary>
    /// A text entry with up and down buttons that keeps an integer value between Minimum and Maximum.
    /// </summary>
    public class NumericUpDown : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(int), typeof(NumericUpDown), new PropertyMetadata(0));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(int), typeof(NumericUpDown), new PropertyMetadata(int.MaxValue));

        public NumericUpDown()
        {
            EntryControl = new TextBox { Text = "0", MinWidth = 40 };
            EntryControl.TextChanged += (s, e) =>
            {
                int value;
                if (int.TryParse(EntryControl.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value) && value >= Minimum && value <= Maximum)
                    Value = value;
            };
            EntryControl.LostFocus += (s, e) => EntryControl.Text = Value.ToString(CultureInfo.CurrentCulture);
            var up = new Button { Content = "\u25B2", FontSize = 7 };
            up.Click += (s, e) => Value = Value + 1;
            var down = new Button { Content = "\u25BC", FontSize = 7 };
            down.Click += (s, e) => Value = Value - 1;
            var buttons = new StackPanel();
            buttons.Children.Add(up);
            buttons.Children.Add(down);
            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Right);
            panel.Children.Add(buttons);
            panel.Children.Add(EntryControl);
            Content = panel;
        }

        public TextBox EntryControl { get; private set; }

        public int Value { get { return (int)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public int Minimum { get { return (int)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public int Maximum { get { return (int)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }

        private static object CoerceValue(DependencyObject d, object value)
        {
            var control = (NumericUpDown)d;
            return Math.Max(control.Minimum, Math.Min(control.Maximum, (int)value));
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (NumericUpDown)d;
            string text = ((int)e.NewValue).ToString(CultureInfo.CurrentCulture);
            if (control.EntryControl.Text != text && !control.EntryControl.IsKeyboardFocused)
                control.EntryControl.Text = text;
        }
    }
}
