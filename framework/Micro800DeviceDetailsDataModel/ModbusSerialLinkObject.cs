namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The Modbus RTU settings of one serial channel; the instance is the channel id.
    /// </summary>
    [Serializable]
    public class ModbusSerialLinkObject : CIPObject
    {
        public ModbusSerialLinkObject(ushort channel)
            : base(SuperTDBConstants.GUID_ModbusSerialLink, channel)
        {
            Media = eMedia.Rs232;
            Role = eModbusRole.Master;
            UnitAddress = 1;
        }

        public enum eMedia : byte
        {
            Rs232 = 1,
            RS232_rts_cts = 2,
            RS485 = 5
        }

        /// <summary>
        /// The Modbus role of the controller; the Modbus* names are the older names of the same values.
        /// </summary>
        public enum eModbusRole : byte
        {
            Master = 0,
            ModbusMaster = Master,
            Slave = 1,
            ModbusSlave = Slave,
            Hybrid = 2,
            HybridMode = Hybrid
        }

        public eMedia Media { get; set; }

        public eModbusRole Role { get; set; }

        public byte UnitAddress { get; set; }

        public ushort ResponseTimer { get; set; } = 200;

        public ushort BroadcastPause { get; set; } = 200;

        public ushort InterCharTimeout { get; set; }

        public ushort RTSPreDelay { get; set; }

        public ushort RTSPostDelay { get; set; }
    }
}
