/*
 * Exposes the DNP3 application layer settings of the slave as bindable properties. Every getter
 * reads through Layer and reports 0 or false while there is no slave or no application layer, so
 * the page shows zeroed values. Every setter hands Change three things: the new value, the value
 * the getter reports now, and a lambda that writes the field on Layer. The per-class groups map
 * event classes 1, 2 and 3 to indices 0, 1 and 2 of the ClassUnsolicited, ClassEventNumber and
 * ClassHoldTime arrays.
 */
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
            // The cast keeps both branches ushort; with no layer the page shows 0.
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

        public bool EnableRestoreEvents
        {
            get { return Layer != null && Layer.EnableRestoreEvents; }
            set { Change(value, EnableRestoreEvents, v => Layer.EnableRestoreEvents = v); }
        }

        public bool SendInitialUnsolicited
        {
            get { return Layer != null && Layer.SendInitialUnsolicited; }
            set { Change(value, SendInitialUnsolicited, v => Layer.SendInitialUnsolicited = v); }
        }

        /// <summary>
        /// Presents the class 1 unsolicited flag as an int: 1 when it is set, and 0 when it is
        /// clear or there is no layer.
        /// </summary>
        public int Class1Unsolicited
        {
            get { return Layer != null && Layer.ClassUnsolicited[0] ? 1 : 0; }
            // Only the value 1 turns the flag on; any other number, for example 2, is written as
            // false. The current value is handed to Change in the same bool form.
            set { Change(value == 1, Class1Unsolicited == 1, v => Layer.ClassUnsolicited[0] = v); }
        }

        public ushort Class1EventNumber
        {
            // Index 0 of ClassEventNumber holds class 1; class N always reads index N - 1.
            get { return Layer == null ? (ushort)0 : Layer.ClassEventNumber[0]; }
            set { Change(value, Class1EventNumber, v => Layer.ClassEventNumber[0] = v); }
        }

        public ushort Class1HoldTime
        {
            get { return Layer == null ? (ushort)0 : Layer.ClassHoldTime[0]; }
            set { Change(value, Class1HoldTime, v => Layer.ClassHoldTime[0] = v); }
        }

        public int Class2Unsolicited
        {
            get { return Layer != null && Layer.ClassUnsolicited[1] ? 1 : 0; }
            // Class 2 uses index 1, so setting Class2Unsolicited to 1 writes ClassUnsolicited[1] =
            // true.
            set { Change(value == 1, Class2Unsolicited == 1, v => Layer.ClassUnsolicited[1] = v); }
        }

        public ushort Class2EventNumber
        {
            get { return Layer == null ? (ushort)0 : Layer.ClassEventNumber[1]; }
            set { Change(value, Class2EventNumber, v => Layer.ClassEventNumber[1] = v); }
        }

        public ushort Class2HoldTime
        {
            get { return Layer == null ? (ushort)0 : Layer.ClassHoldTime[1]; }
            set { Change(value, Class2HoldTime, v => Layer.ClassHoldTime[1] = v); }
        }

        public int Class3Unsolicited
        {
            get { return Layer != null && Layer.ClassUnsolicited[2] ? 1 : 0; }
            // Class 3 uses index 2 of ClassUnsolicited, the last of the three classes.
            set { Change(value == 1, Class3Unsolicited == 1, v => Layer.ClassUnsolicited[2] = v); }
        }

        public ushort Class3EventNumber
        {
            get { return Layer == null ? (ushort)0 : Layer.ClassEventNumber[2]; }
            set { Change(value, Class3EventNumber, v => Layer.ClassEventNumber[2] = v); }
        }

        public ushort Class3HoldTime
        {
            get { return Layer == null ? (ushort)0 : Layer.ClassHoldTime[2]; }
            set { Change(value, Class3HoldTime, v => Layer.ClassHoldTime[2] = v); }
        }

        private DNP3ApplicationLayerObject Layer
        {
            // Null both when there is no slave and when the slave has no application layer; the
            // getters fall back to their defaults in either case.
            get { return Slave == null ? null : Slave.ApplicationLayer; }
        }
    }
}
