namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Globalization;
    using ISaGRAF.Acf.Control;

    /// <summary>
    /// One row of the Modbus server map: a variable and the 6-digit Modbus address it starts at (e.g. 400001).
    /// </summary>
    [Serializable]
    public class ModbusServerMapping : IModbusAddrMapItem
    {
        public ModbusServerMapping()
            : this(string.Empty, string.Empty, string.Empty, null, string.Empty, null)
        {
        }

        public ModbusServerMapping(string variableName, string parentName, string variableDataType, MBVarInfo mbVarInfo, string modbusAddress, IAcfVariable va)
        {
            VariableName = variableName ?? string.Empty;
            ParentName = parentName ?? string.Empty;
            VariableDataType = variableDataType ?? string.Empty;
            MBVarInfo = mbVarInfo;
            ModbusAddress = modbusAddress ?? string.Empty;
            VA = va;
        }

        public string VariableName { get; private set; }

        /// <summary>
        /// The variable that holds this one when it is an element of an array or structure; empty otherwise.
        /// </summary>
        public string ParentName { get; private set; }

        public string VariableDataType { get; private set; }

        /// <summary>
        /// The data type as the grid shows it.
        /// </summary>
        public string VariableDatTypeShownGUI
        {
            get { return VariableDataType; }
        }

        public MBVarInfo MBVarInfo { get; private set; }

        public string ModbusAddress { get; set; }

        /// <summary>
        /// The engine variable that is mapped; null for a row without a variable.
        /// </summary>
        public IAcfVariable VA { get; private set; }

        public ModbusServerRegisterType RegisterType
        {
            get
            {
                if (string.IsNullOrEmpty(ModbusAddress))
                {
                    return ModbusServerRegisterType.Unknown;
                }

                switch (ModbusAddress[0])
                {
                    case '0':
                        return ModbusServerRegisterType.Coil;
                    case '1':
                        return ModbusServerRegisterType.DiscreteInput;
                    case '3':
                        return ModbusServerRegisterType.InputRegister;
                    case '4':
                        return ModbusServerRegisterType.HoldingRegister;
                    default:
                        return ModbusServerRegisterType.Unknown;
                }
            }
        }

        /// <summary>
        /// The 0-based address of the protocol data unit (the 5 digits after the table digit, less 1); -1 when the
        /// address is not valid.
        /// </summary>
        public int PDUAddress
        {
            get
            {
                int offset;
                if (ModbusAddress == null || ModbusAddress.Length != 6
                    || !int.TryParse(ModbusAddress.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out offset))
                {
                    return -1;
                }

                return offset - 1;
            }
        }

        /// <summary>
        /// The addresses the variable takes, as "first - last" (or the one address), when address and size are known.
        /// </summary>
        public bool GetUsedMBAddr(out string range)
        {
            range = string.Empty;
            int size = MBVarInfo == null ? 0 : MBVarInfo.Size;
            int pdu = PDUAddress;
            if (size <= 0 || pdu < 0 || RegisterType == ModbusServerRegisterType.Unknown)
            {
                return false;
            }

            int first = pdu + 1;
            int last = pdu + size;
            string table = ModbusAddress.Substring(0, 1);
            range = size == 1
                ? ModbusAddress
                : string.Format(CultureInfo.InvariantCulture, "{0}{1:00000} - {0}{2:00000}", table, first, last);
            return true;
        }
    }
}
