namespace RA.CCW.UI.Framework
{
    using System;

    /// <summary>
    /// The data of a value change of a property descriptor.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(PropValue newValue)
        {
            NewValue = newValue;
        }

        public PropValue NewValue { get; private set; }
    }
}
