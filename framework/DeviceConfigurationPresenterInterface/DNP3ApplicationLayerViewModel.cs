namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The application layer section of the DNP3 slave page.
    /// </summary>
    public class DNP3ApplicationLayerViewModel : DNP3SlaveSectionViewModel
    {
        public bool EnableConfirmation
        {
            get { return Layer != null && Layer.EnableConfirmation; }
            set { Change(value, EnableConfirmation, v => Layer.EnableConfirmation = v); }
        }

        public ushort MaxResponseSize
        {
            get { return Layer == null ? (ushort)0 : Layer.MaxResponseSize; }
            set { Change(value, MaxResponseSize, v => Layer.MaxResponseSize = v); }
        }

        public uint ConfirmationTimeout
        {
            get { return Layer == null ? 0 : Layer.ConfirmationTimeout; }
            set { Change(value, ConfirmationTimeout, v => Layer.ConfirmationTimeout = v); }
        }

        public uint SelectTimeout
        {
            get { return Layer == null ? 0 : Layer.SelectTimeout; }
            set { Change(value, SelectTimeout, v => Layer.SelectTimeout = v); }
        }

        public bool TimeSyncEnabled
        {
            get { return Layer != null && Layer.TimeSyncEnabled; }
            set { Change(value, TimeSyncEnabled, v => Layer.TimeSyncEnabled = v); }
        }

        public uint TimeSyncInterval
        {
            get { return Layer == null ? 0 : Layer.TimeSyncInterval; }
            set { Change(value, TimeSyncInterval, v => Layer.TimeSyncInterval = v); }
        }

        /// <summary>
        /// The channel id unsolicited responses go out on (see UnsolicitedResponsesChannelConverter).
        /// </summary>
        public ushort UnsolicitedChannel
        {
            get { return Layer == null ? (ushort)0 : Layer.UnsolicitedChannel; }
            set { Change(value, UnsolicitedChannel, v => Layer.UnsolicitedChannel = v); }
        }

        public bool EnableUnsolicited
        {
            get { return Layer != null && Layer.EnableUnsolicited; }
            set { Change(value, EnableUnsolicited, v => Layer.EnableUnsolicited = v); }
        }

        public byte NumberOfRetries
        {
            get { return Layer == null ? (byte)0 : Layer.NumberOfRetries; }
            set { Change(value, NumberOfRetries, v => Layer.NumberOfRetries = v); }
        }

        private DNP3ApplicationLayerObject Layer
        {
            get { return Slave == null ? null : Slave.ApplicationLayer; }
        }
    }
}
