// Stand-in for the ISaGRAF engine's data type of a variable: the IEC elementary type it is.
namespace ISaGRAF.Acf.Control
{
    /// <summary>
    /// The data type of a variable.
    /// </summary>
    public interface IAcfDataType
    {
        AcfStandardDataType StandardDataType { get; }
    }

    /// <summary>
    /// The IEC 61131-3 elementary data types; Unknown for a user type.
    /// </summary>
    public enum AcfStandardDataType
    {
        Unknown,
        BOOL,
        SINT,
        USINT,
        BYTE,
        INT,
        UINT,
        WORD,
        DINT,
        UDINT,
        DWORD,
        REAL,
        TIME,
        DATE,
        LINT,
        ULINT,
        LWORD,
        LREAL,
        STRING
    }
}
