namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    /// <summary>
    /// One variable mapped to a Modbus address.
    /// </summary>
    public interface IModbusAddrMapItem
    {
        string VariableName { get; }

        string VariableDataType { get; }

        string ModbusAddress { get; }
    }
}
