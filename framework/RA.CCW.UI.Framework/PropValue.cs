namespace RA.CCW.UI.Framework
{
    /// <summary>
    /// One value of a property descriptor: the descriptor, the index (0 for a plain property) and the value.
    /// </summary>
    public class PropValue
    {
        public PropValue(PropDescriptor propDesc, int index, object value)
        {
            PropDesc = propDesc;
            Index = index;
            Value = value;
        }

        public PropDescriptor PropDesc { get; private set; }

        public int Index { get; private set; }

        public object Value { get; private set; }
    }
}
