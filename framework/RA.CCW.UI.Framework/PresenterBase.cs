namespace RA.CCW.UI.Framework
{
    using System;

    /// <summary>
    /// Base of the presenters of the WinForms pages: it offers property descriptors and tells its
    /// listeners when one of their values changes.
    /// </summary>
    public abstract class PresenterBase
    {
        /// <summary>
        /// Raised after a value of one of this presenter's descriptors changed; the sender is the presenter.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        /// <summary>
        /// Tells the listeners that a value of one of this presenter's descriptors changed.
        /// </summary>
        protected internal void OnValueChanged(PropValue newValue)
        {
            ValueChanged?.Invoke(this, new ValueChangedEventArgs(newValue));
        }
    }
}
