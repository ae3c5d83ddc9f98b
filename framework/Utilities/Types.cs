namespace TorvaZa.GarriTia.Utilities
{
    using System;

    /// <summary>
    /// Questions about types.
    /// </summary>
    public static class Types
    {
        /// <summary>
        /// Whether the type is a whole-number type (signed or unsigned, 8 to 64 bits).
        /// </summary>
        public static bool IsInteger(Type type)
        {
            if (type == null || type.IsEnum)
            {
                return false;
            }

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
                default:
                    return false;
            }
        }
    }
}
