namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// What the diagnose tool window currently diagnoses: the port, the plug-in slot of a slot port, and the driver
    /// or protocol that runs on the port. The host sets the port when it opens the window; the network diagnose page
    /// changes port and driver as the user picks them.
    /// </summary>
    public static class CommonDiagnoseFunction
    {
        private static DiagnosePortType commPortType = DiagnosePortType.PortController;

        private static ushort selectedSlot = PPICDConstants.COMMSChannelID_INVALID;

        private static DiagnoseDriverType driverType = DiagnoseDriverType.CIPSerial;

        /// <summary>
        /// The driver or protocol of the diagnosed port.
        /// </summary>
        public static DiagnoseDriverType DriverType
        {
            get { return driverType; }
            set { driverType = value; }
        }

        public static bool IsSerialPortDriver
        {
            get { return driverType == DiagnoseDriverType.CIPSerial || driverType == DiagnoseDriverType.ModbusRTU || driverType == DiagnoseDriverType.DNP3Serial; }
        }

        public static bool IsDNP3Slave
        {
            get { return driverType == DiagnoseDriverType.DNP3Serial; }
        }

        public static bool IsModBusDriver
        {
            get { return driverType == DiagnoseDriverType.ModbusRTU; }
        }

        public static bool IsCIPSerialDriver
        {
            get { return driverType == DiagnoseDriverType.CIPSerial; }
        }

        public static bool IsEthernetDriver
        {
            get { return driverType == DiagnoseDriverType.EthernetIP || driverType == DiagnoseDriverType.Socket || driverType == DiagnoseDriverType.DNP3Ethernet; }
        }

        public static bool IsEthernetDNP3SlaveType
        {
            get { return driverType == DiagnoseDriverType.DNP3Ethernet; }
        }

        /// <summary>
        /// Forgets what was diagnosed (the project was closed).
        /// </summary>
        public static void Reset()
        {
            commPortType = DiagnosePortType.PortController;
            selectedSlot = PPICDConstants.COMMSChannelID_INVALID;
            driverType = DiagnoseDriverType.CIPSerial;
        }

        public static DiagnosePortType GetCommPortType()
        {
            return commPortType;
        }

        /// <summary>
        /// Chooses what the diagnose window shows; slot is the plug-in slot for Port0 and ignored otherwise.
        /// </summary>
        public static void SetCommPortType(DiagnosePortType portType, ushort slot)
        {
            commPortType = portType;
            selectedSlot = portType == DiagnosePortType.Port0 ? slot : PPICDConstants.COMMSChannelID_INVALID;
            if (portType == DiagnosePortType.PortStd && !IsEthernetDriver)
            {
                driverType = DiagnoseDriverType.EthernetIP;
            }
            else if (portType != DiagnosePortType.PortStd && IsEthernetDriver)
            {
                driverType = DiagnoseDriverType.CIPSerial;
            }
        }

        public static ushort GetSelectedSlot()
        {
            return selectedSlot;
        }

        /// <summary>
        /// The communication channel id of the diagnosed port.
        /// </summary>
        public static ushort GetChannelId()
        {
            switch (commPortType)
            {
                case DiagnosePortType.PortStd:
                    return PPICDConstants.COMMSChannelID_EMBD_ENET_1;
                case DiagnosePortType.Port1:
                    return PPICDConstants.COMMSChannelID_EMBD_SERIAL_1;
                case DiagnosePortType.Port0:
                    return selectedSlot == PPICDConstants.COMMSChannelID_INVALID
                        ? PPICDConstants.COMMSChannelID_INVALID
                        : (ushort)(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + selectedSlot);
                default:
                    return PPICDConstants.COMMSChannelID_INVALID;
            }
        }

        /// <summary>
        /// The DF1 driver settings of the diagnosed serial channel, or null when the channel has none.
        /// </summary>
        public static DF1ComDriverObject GetDF1ObjectPublic()
        {
            ushort channel = GetChannelId();
            return DeviceInfo.Instance.FindObject<DF1ComDriverObject>(o => o.Instance == channel);
        }
    }
}
