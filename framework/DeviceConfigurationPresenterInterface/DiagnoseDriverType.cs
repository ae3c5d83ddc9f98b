namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The driver or protocol that runs on the diagnosed port; it decides which counters are shown.
    /// </summary>
    public enum DiagnoseDriverType
    {
        /// <summary>CIP serial (DF1) on a serial port.</summary>
        CIPSerial,

        /// <summary>Modbus RTU on a serial port.</summary>
        ModbusRTU,

        /// <summary>DNP3 slave on a serial port.</summary>
        DNP3Serial,

        /// <summary>EtherNet/IP on the Ethernet port: link, interface and media counters.</summary>
        EthernetIP,

        /// <summary>Socket communication on the Ethernet port.</summary>
        Socket,

        /// <summary>DNP3 slave over IP on the Ethernet port.</summary>
        DNP3Ethernet,

        /// <summary>DeviceNet scanner in a plug-in slot.</summary>
        DeviceNet
    }
}
