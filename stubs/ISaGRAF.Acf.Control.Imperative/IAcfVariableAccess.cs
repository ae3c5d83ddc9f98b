// Stand-in for the ISaGRAF engine's access path to a variable (the variable, or an element of it, that was picked).
namespace ISaGRAF.Acf.Control.Imperative
{
    using ISaGRAF.Acf.Control;

    /// <summary>
    /// The picked variable, or the element of an array or structure variable, with the data type of what was picked.
    /// </summary>
    public interface IAcfVariableAccess
    {
        IAcfDataType DataType { get; }

        IAcfVariable Variable { get; }
    }
}
