namespace RA.CCW.UI.Framework
{
    using System;

    /// <summary>
    /// A property that has one value per channel: indexes 0 to MaxIndex (inclusive).
    /// </summary>
    public class IndexedPropDescriptor : PropDescriptor
    {
        public IndexedPropDescriptor(PresenterBase owner, string text, Type rawValueType, int maxIndex, Func<int, object> getter, Action<int, object> setter)
            : base(owner, text, rawValueType, getter, setter)
        {
            MaxIndex = maxIndex;
        }

        public int MaxIndex { get; private set; }
    }
}
