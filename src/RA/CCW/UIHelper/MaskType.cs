using System;
using System.Windows.Forms;

namespace RA.CCW.UIHelper
{
    /// <summary>
    /// Enum to distinguish various number types, to be used with the MaskedTextbox control.
    /// </summary>
    public enum MaskType
    {
        /// <summary>
        /// Indicates a string or any other non-numeric type.
        /// Masking is not applied on the property.
        /// </summary>
        Any,
        /// <summary>
        /// Indicates 32-bit integer type. Range: -2,147,483,648 to 2,147,483,647.
        /// </summary>
        Integer,
        /// <summary>
        /// Indicates 32-bit floating point type.
        /// </summary>
        Single,
        /// <summary>
        /// Indicates IEC-61131 variable name. The variable defines start with an alphabet followed by alpha-
        /// numeric and/or underscore characters.
        /// </summary>
        IEC61131Name,
        /// <summary>
        /// Indicates unsigned 8-bit integer type. Range: 0-255
        /// </summary>
        Byte,
        /// <summary>
        /// Indicates unsigned 16-bit integer type. Range: 0-65,535
        /// </summary>
        UShort,
        /// <summary>
        /// Indicates unsigned 32-bit integer type. Range: 0-4,294,967,295 (0-FFFFFFFF)
        /// </summary>
        UInt,
        /// <summary>
        /// Indicates signed 8-bit integer type. Range: -128 to 127
        /// </summary>
        SByte,
        /// <summary>
        /// Indicates signed 16-bit integer type. Range: -32,768 to 32,767.
        /// </summary>
        Short,
        /// <summary>
        /// Indicates signed 64- bit integer type.
        /// </summary>
        Int64,
        /// <summary>
        /// Indicates unsigned 64- bit integer type.
        /// </summary>
        UInt64,
        /// <summary>
        /// Indicates 64-bit floating point type.
        /// </summary>
        Double,
    }
}
