namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base of every feature page view model: change notification, and clean-up when the view goes away.
    /// </summary>
    public abstract class CCWViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Pushes the text that is typed into a bound text control to its source before the control loses focus.
        /// </summary>
        public static void NotifyControlTextChange<T>(object sender)
        {
            NotifyControlTextChange<T>(sender, sender is System.Windows.Controls.ComboBox
                ? System.Windows.Controls.ComboBox.TextProperty
                : System.Windows.Controls.TextBox.TextProperty);
        }

        /// <summary>
        /// Pushes the value of <paramref name="property"/> (a DependencyProperty) of the text control
        /// <paramref name="sender"/> to its binding source.
        /// </summary>
        public static void NotifyControlTextChange<T>(object sender, object property)
        {
            var element = sender as System.Windows.FrameworkElement;
            var dependencyProperty = property as System.Windows.DependencyProperty;
            if (!(sender is T) || element == null || dependencyProperty == null)
            {
                return;
            }

            System.Windows.Data.BindingExpression binding = element.GetBindingExpression(dependencyProperty);
            if (binding != null)
            {
                binding.UpdateSource();
            }
        }

        /// <summary>
        /// Reads the view model's values again from the configuration.
        /// </summary>
        public virtual void UpdateDataObjects()
        {
        }

        /// <summary>
        /// Releases what the view model holds (subscriptions, timers).
        /// </summary>
        public virtual void CleanUp()
        {
        }

        /// <summary>
        /// Cleans the view model up when the application that shows the view shuts down.
        /// </summary>
        public void HookUpViewForCleanUp(System.Windows.FrameworkElement view)
        {
            if (view != null)
            {
                view.Dispatcher.ShutdownStarted += (sender, e) => CleanUp();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
