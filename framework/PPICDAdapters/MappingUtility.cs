namespace TorvaZa.GarriTia.PPICDAdapters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Acf.Control.Imperative;
    using RA.CCW.Micro800.Globalization;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The rules of the Modbus server map. An address has 6 digits: the table (0 coils, 1 discrete inputs,
    /// 3 input registers, 4 holding registers) and the 1-based offset 00001..65536. A BOOL takes one coil or register;
    /// other types take registers only, 1, 2 or 4 of them by their size.
    /// </summary>
    public static class MappingUtility
    {
        private const int MaxOffset = 65536;

        private static readonly Dictionary<string, int> sizes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "BOOL", 1 },
            { "SINT", 1 }, { "USINT", 1 }, { "BYTE", 1 },
            { "INT", 1 }, { "UINT", 1 }, { "WORD", 1 },
            { "DINT", 2 }, { "UDINT", 2 }, { "DWORD", 2 }, { "REAL", 2 }, { "TIME", 2 }, { "DATE", 2 },
            { "LINT", 4 }, { "ULINT", 4 }, { "LWORD", 4 }, { "LREAL", 4 },
        };

        /// <summary>
        /// The coils or registers a variable of <paramref name="dataType"/> takes; 0 for a type the map does not take.
        /// </summary>
        public static int GetSize(string dataType)
        {
            int size;
            return dataType != null && sizes.TryGetValue(dataType, out size) ? size : 0;
        }

        public static bool IsSupportedDataType(IAcfVariableAccess variableAccess, ref string message)
        {
            string type = variableAccess == null || variableAccess.DataType == null
                ? string.Empty
                : variableAccess.DataType.StandardDataType.ToString();
            if (GetSize(type) > 0)
            {
                return true;
            }

            message = string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingUnsupportedDataTypeMessage, type);
            return false;
        }

        /// <summary>
        /// A picked element must belong to a variable of an elementary type the map takes.
        /// </summary>
        public static bool IsSupportedSubElement(IAcfVariable variable, ref string message)
        {
            if (variable != null && variable.DataType != null && GetSize(variable.DataType.StandardDataType.ToString()) > 0)
            {
                return true;
            }

            message = string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingUnsupportedDataTypeMessage,
                variable == null || variable.DataType == null ? string.Empty : variable.DataType.StandardDataType.ToString());
            return false;
        }

        /// <summary>
        /// Digits only, 1 to 6 of them, a known table digit, and an offset 1..65536 when the offset is given.
        /// </summary>
        public static bool ValidateMBAddressString(string address, ref string message)
        {
            if (string.IsNullOrEmpty(address) || address.Length > 6 || !address.All(c => c >= '0' && c <= '9')
                || "0134".IndexOf(address[0]) < 0)
            {
                message = string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingInvalidAddressMessage, address);
                return false;
            }

            if (address.Length > 1)
            {
                int offset = int.Parse(address.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture);
                if (offset < 1 || offset > MaxOffset)
                {
                    message = string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingInvalidAddressMessage, address);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Completes a short address to 6 digits: "4" becomes 400001, "41" 400001, "4123" 404123.
        /// </summary>
        public static bool GetAutoCompletionMBAddr(string address, ref string completed)
        {
            string message = string.Empty;
            if (!ValidateMBAddressString(address, ref message))
            {
                return false;
            }

            int offset = address.Length > 1 ? int.Parse(address.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture) : 1;
            if (offset > 99999)
            {
                return false;
            }

            completed = string.Format(CultureInfo.InvariantCulture, "{0}{1:00000}", address[0], offset);
            return true;
        }

        /// <summary>
        /// The item's variable must fit the table of the address (non-BOOL types need registers), and its last
        /// address must not pass the end of the table.
        /// </summary>
        public static bool IsValidateMBAddrForExistingMapItem(IModbusAddrMapItem mapItem, string address, ref string message)
        {
            if (mapItem == null || string.IsNullOrEmpty(address))
            {
                return true;
            }

            string full = address;
            if (full.Length < 6 && !GetAutoCompletionMBAddr(address, ref full))
            {
                message = string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingInvalidAddressMessage, address);
                return false;
            }

            int size = GetSize(mapItem.VariableDataType);
            if (size == 0)
            {
                return true;
            }

            bool bitTable = full[0] == '0' || full[0] == '1';
            int offset = int.Parse(full.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture);
            bool isBool = string.Equals(mapItem.VariableDataType, "BOOL", StringComparison.OrdinalIgnoreCase);
            if ((bitTable && !isBool) || offset + size - 1 > MaxOffset)
            {
                message = string.Format(CultureInfo.CurrentCulture, DataAndMetadataRes.MBMappingInvalidDataTypeOrSizeMessage, mapItem.VariableName, full);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives <paramref name="mapItem"/> the address when its range overlaps no other row of the map.
        /// </summary>
        public static bool CanAddMapping(string address, ModbusServerMapping mapItem, MB_Server server)
        {
            if (mapItem == null || server == null)
            {
                return false;
            }

            string old = mapItem.ModbusAddress;
            mapItem.ModbusAddress = address;
            if (IsAddrssUsed(mapItem.RegisterType, mapItem.PDUAddress, mapItem, server))
            {
                mapItem.ModbusAddress = old;
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the range of <paramref name="mapping"/> (starting at PDU address <paramref name="pduAddress"/> of
        /// table <paramref name="registerType"/>) overlaps that of another row of the map.
        /// </summary>
        public static bool IsAddrssUsed(ModbusServerRegisterType registerType, int pduAddress, ModbusServerMapping mapping, MB_Server server)
        {
            if (server == null || mapping == null || pduAddress < 0 || registerType == ModbusServerRegisterType.Unknown)
            {
                return false;
            }

            int size = Math.Max(1, mapping.MBVarInfo == null ? 1 : mapping.MBVarInfo.Size);
            foreach (ModbusServerMapping other in server.MappingTable)
            {
                if (ReferenceEquals(other, mapping) || other.RegisterType != registerType || other.PDUAddress < 0)
                {
                    continue;
                }

                int otherSize = Math.Max(1, other.MBVarInfo == null ? 1 : other.MBVarInfo.Size);
                if (pduAddress < other.PDUAddress + otherSize && other.PDUAddress < pduAddress + size)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
