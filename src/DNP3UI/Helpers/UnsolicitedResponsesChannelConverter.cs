namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.Helpers
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using Micro800DeviceDetailsDataModel;
    using Micro800DeviceDetailsMetadata;
    using PresentationAndUIRes = RA.CCW.Micro800.Globalization.PresentationAndUIRes;

    /// <summary>
    /// This class Converts the supported channel to target channel
    /// </summary>
    public class UnsolicitedResponsesChannelConverter : ObservableCollection<string>, IValueConverter
    {
        /// <summary>
        /// List of slot in channel list
        /// </summary>
        private readonly System.Collections.Generic.List<ushort> channelList = new System.Collections.Generic.List<ushort>();

        /// <summary>
        /// Unsolicited Responses Channel Converter
        /// </summary>
        public UnsolicitedResponsesChannelConverter()
        {
            // The list of offered ports is fixed at construction; a later change to a port's
            // driver is not reflected until a new converter is created.
            this.UpdateItem();
        }

        /// <summary>
        /// Converts the value to target type
        /// </summary>
        /// <param name="value">contains an object which is the source data being passed to the target</param>
        /// <param name="targetType">contains the type of the target property which is of type System.Type</param>
        /// <param name="parameter"> which contains a converter parameter which is a data type object only used within a binding expression</param>
        /// <param name="culture">contains a both reference type and value type which implements IFormatProvider interface</param>
        /// <returns>returns an object besed on the switch case</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null source gives a null selected index rather than -1.
            if (value == null)
            {
                return null;
            }

            // The value must be a boxed ushort; any other boxed numeric type throws an invalid
            // cast here.
            switch ((ushort)value)
            {
                // Each channel code maps to the position of its label in this list, so a channel
                // that was not added by UpdateItem yields -1, meaning no selection.
                case PPICDConstants.COMMSChannelID_EMBD_SERIAL_1:
                    return this.IndexOf(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelSerialPortValue);
                case PPICDConstants.COMMSChannelID_EMBD_ENET_1:
                    return this.IndexOf(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEthernetPortValue);
                case PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN:
                    return this.IndexOf(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort1);
                case PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 1:
                    return this.IndexOf(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort2);
                case PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 2:
                    return this.IndexOf(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort3);
                default:
                    break;
            }

            // Codes outside 2 and 4 to 7 also give -1, leaving the list with no selection.
            return -1;
        }

        /// <summary>
        /// Converts the target type to value
        /// </summary>
        /// <param name="value">contains an object which is the source data being passed to the target</param>
        /// <param name="targetType">contains the type of the target property which is of type System.Type</param>
        /// <param name="parameter">contains a converter parameter which is a data type object only used within a binding expression</param>
        /// <param name="culture">contains a both reference type and value type which implements IFormatProvider interface</param>
        /// <returns>returns converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // The selected index is looked up in channelList, which is filled in step with the
            // labels, so index 0 returns the channel of the first label shown. An index of -1
            // throws.
            return this.channelList.ElementAt((int)value);
        }

        /// <summary>
        /// Clears all the serial port items
        /// Adds the serial port items in the list
        /// Adds the serial port item in to channelList 
        /// </summary>
        private void UpdateItem()
        {
            // Labels and channel ids are cleared together and then added in pairs, so the index of
            // a label always equals the index of its channel id.
            this.ClearItems();
            this.channelList.Clear();

            // A serial port is offered only when it exists and its driver is DNP3.
            if (DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_SerialPort, PPICDConstants.COMMSChannelID_EMBD_SERIAL_1) is SerialPortObject port1 &&
                    port1.ComDriver.Equals(SerialPortObject.eComDriver.DNP3))
            {
                this.Add(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelSerialPortValue);
                this.channelList.Add(PPICDConstants.COMMSChannelID_EMBD_SERIAL_1);
            }

            // The Ethernet port is offered only when the configuration enables DNP3 over Ethernet.
            if (DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_MiscellaneousConfig2, 0xFFFF) is MiscellaneousConfiguration2 miscConfig2 && miscConfig2.IsDnp3OverEthernet)
            {
                this.Add(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEthernetPortValue);
                this.channelList.Add(PPICDConstants.COMMSChannelID_EMBD_ENET_1);
            }

            // The next three checks cover consecutive channel ids starting at
            // COMMSChannelID_UNIV_SLOT_MIN, for example MIN, MIN + 1 and MIN + 2.
            if (DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_SerialPort, PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN) is SerialPortObject port2 &&
                    port2.ComDriver.Equals(SerialPortObject.eComDriver.DNP3))
            {
                this.Add(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort1);
                this.channelList.Add(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN);
            }

            if (DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_SerialPort, (ushort)(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 1)) is SerialPortObject port3 &&
                    port3.ComDriver.Equals(SerialPortObject.eComDriver.DNP3))
            {
                this.Add(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort2);
                this.channelList.Add((ushort)(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 1));
            }

            if (DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_SerialPort, (ushort)(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 2)) is SerialPortObject port4 &&
                    port4.ComDriver.Equals(SerialPortObject.eComDriver.DNP3))
            {
                this.Add(PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort3);
                this.channelList.Add((ushort)(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 2));
            }
        }
    }
}
