// Stand-in for the ISaGRAF engine's variable: its name and its data type.
namespace ISaGRAF.Acf.Control
{
    /// <summary>
    /// A variable of the resource.
    /// </summary>
    public interface IAcfVariable
    {
        string Name { get; }

        IAcfDataType DataType { get; }
    }
}
