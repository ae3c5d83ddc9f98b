namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The common settings of one serial channel (CIP serial port object); the instance is the channel id.
    /// </summary>
    [Serializable]
    public class SerialPortObject : CIPObject
    {
        /// <summary>
        /// The baud rates the serial port offers, in the order of the page's list.
        /// </summary>
        public static readonly uint[] eBaudRate = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        public SerialPortObject(ushort channel)
            : base(SuperTDBConstants.GUID_SerialPort, channel)
        {
            ComDriver = eComDriver.DF1;
            HardwareImplementation = eHardwareImplementation.RS232NoHandshake;
            ControlLine = eControlLine.NoHandshaking;
            BaudRate = 19200;
            DataBits = eDataBits.Eight;
            StopBits = eStopBits.One;
        }

        /// <summary>
        /// The driver of the channel. The older names of the page (the *_SELECTED ones) are the same values.
        /// </summary>
        public enum eComDriver
        {
            Shutdown = 0,
            DISABLED = Shutdown,
            DF1 = 1,
            DF1_FULL_SELCTED = DF1,
            ModbusRTU = 2,
            MODBUS_SELECTED = ModbusRTU,
            ASCII = 3,
            E_IP_SELECTED = ASCII,
            DNP3Serial = 4,
            DNP3 = DNP3Serial,
            DNP3_SELECTED = DNP3Serial
        }

        /// <summary>
        /// The electrical interface of the channel.
        /// </summary>
        public enum eHardwareImplementation
        {
            RS232NoHandshake = 0,
            RS232_NO_HANDSHAKE = RS232NoHandshake,
            RS232_DF1_POINT_TO_POINT = 1,
            RS485HalfDuplex = 2
        }

        /// <summary>
        /// The handshake of the control lines. SERIAL_CONTROLLINE_NONE is "not set"; the DNP3 driver uses it with
        /// SERIAL_CONTROLLINE_ENBL_DIR (RTS enables the transmit direction).
        /// </summary>
        public enum eControlLine
        {
            SERIAL_CONTROLLINE_NONE = 0,
            NoHandshaking = 1,
            DFCTSLower = 2,
            DFCTSRaise = 3,
            SERIAL_CONTROLLINE_ENBL_DIR = 4
        }

        public enum eDataBits
        {
            Seven = 7,
            Eight = 8
        }

        public enum eStopBits
        {
            One = 1,
            Two = 2
        }

        public eComDriver ComDriver { get; set; }

        public eHardwareImplementation HardwareImplementation { get; set; }

        public eControlLine ControlLine { get; set; }

        public uint BaudRate { get; set; }

        public eDataBits DataBits { get; set; }

        public eStopBits StopBits { get; set; }

        /// <summary>
        /// Parity: 0 none, 1 odd, 2 even.
        /// </summary>
        public int Parity { get; set; }
    }
}
