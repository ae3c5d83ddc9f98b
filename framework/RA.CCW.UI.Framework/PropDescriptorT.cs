namespace RA.CCW.UI.Framework
{
    using System;

    /// <summary>
    /// A property descriptor whose value has a known type.
    /// </summary>
    public class PropDescriptor<T> : PropDescriptor
    {
        public PropDescriptor(PresenterBase owner, string text, Func<T> getter, Action<T> setter)
            : base(owner, text, typeof(T), i => getter(), setter == null ? (Action<int, object>)null : (i, v) => setter((T)v))
        {
        }

        public T GetCurrValue()
        {
            return (T)GetValue(0);
        }
    }
}
