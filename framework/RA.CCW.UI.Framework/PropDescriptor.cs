namespace RA.CCW.UI.Framework
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// How the values a property may take are described.
    /// </summary>
    public enum RangeType
    {
        /// <summary>No range: any value of the raw type.</summary>
        None,

        /// <summary>One of the values of <see cref="PropDescriptor.ValueSet"/>.</summary>
        Set,

        /// <summary>A number from <see cref="PropDescriptor.Minimum"/> to <see cref="PropDescriptor.Maximum"/>.</summary>
        Continuous,

        /// <summary>One of the values of an enumeration (or of <see cref="PropDescriptor.ValueSet"/> if given).</summary>
        Enum
    }

    /// <summary>
    /// Describes one property that a presenter offers to a page: its caption, its type, its range, and how its
    /// value is read and written. Writing a value tells the owning presenter's listeners.
    /// </summary>
    public class PropDescriptor
    {
        private readonly Func<int, object> getter;
        private readonly Action<int, object> setter;

        /// <param name="owner">The presenter that raises ValueChanged when the value is written.</param>
        /// <param name="text">The caption shown beside the value.</param>
        /// <param name="rawValueType">The type of the value.</param>
        /// <param name="getter">Reads the value at an index.</param>
        /// <param name="setter">Writes the value at an index; null for a read-only property.</param>
        public PropDescriptor(PresenterBase owner, string text, Type rawValueType, Func<int, object> getter, Action<int, object> setter)
        {
            Owner = owner;
            Text = text;
            RawValueType = rawValueType;
            this.getter = getter;
            this.setter = setter;
            SyncRoot = new object();
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public PresenterBase Owner { get; private set; }

        public string Text { get; private set; }

        public Type RawValueType { get; private set; }

        public bool IsReadOnly
        {
            get { return setter == null; }
        }

        public RangeType ValueRangeType { get; set; }

        /// <summary>
        /// The values a Set (or Enum) property may take.
        /// </summary>
        public IList<object> ValueSet { get; set; }

        public decimal Minimum { get; set; }

        public decimal Maximum { get; set; }

        /// <summary>
        /// Locked while a page reads the descriptor's state to build its controls.
        /// </summary>
        public object SyncRoot { get; private set; }

        /// <summary>
        /// The values the property may take: ValueSet, else the values of an enumeration type, else empty.
        /// </summary>
        public IList<object> GetAllowedValues()
        {
            if (ValueSet != null)
            {
                return ValueSet;
            }

            var values = new List<object>();
            if (RawValueType != null && RawValueType.IsEnum)
            {
                foreach (object value in Enum.GetValues(RawValueType))
                {
                    values.Add(value);
                }
            }

            return values;
        }

        public object GetValue(int index)
        {
            lock (SyncRoot)
            {
                return getter == null ? null : getter(index);
            }
        }

        public void SetValue(int index, object value)
        {
            if (IsReadOnly)
            {
                throw new InvalidOperationException("The property '" + Text + "' is read-only.");
            }

            lock (SyncRoot)
            {
                setter(index, value);
            }

            if (Owner != null)
            {
                Owner.OnValueChanged(new PropValue(this, index, value));
            }
        }
    }
}
