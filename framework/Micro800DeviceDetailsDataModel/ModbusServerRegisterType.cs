namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    /// <summary>
    /// The Modbus data table an address belongs to; the value is the leading digit of the address.
    /// </summary>
    public enum ModbusServerRegisterType
    {
        Coil = 0,
        DiscreteInput = 1,
        InputRegister = 3,
        HoldingRegister = 4,
        Unknown = -1
    }
}
