namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The application layer settings of the DNP3 slave.
    /// </summary>
    [Serializable]
    public class DNP3ApplicationLayerObject
    {
        public DNP3ApplicationLayerObject()
        {
            MaxResponseSize = 2048;
            ConfirmationTimeout = 10000;
            SelectTimeout = 10000;
            TimeSyncInterval = 90;
            UnsolicitedChannel = 2;
            NumberOfRetries = 3;
            DefaultVariations = new List<DNP3DefaultVariation>
            {
                new DNP3DefaultVariation { ObjectGroup = 1, Name = "Binary Input", Variation = 1 },
                new DNP3DefaultVariation { ObjectGroup = 2, Name = "Binary Input Event", Variation = 2 },
                new DNP3DefaultVariation { ObjectGroup = 10, Name = "Binary Output", Variation = 2 },
                new DNP3DefaultVariation { ObjectGroup = 20, Name = "Counter", Variation = 1 },
                new DNP3DefaultVariation { ObjectGroup = 22, Name = "Counter Event", Variation = 1 },
                new DNP3DefaultVariation { ObjectGroup = 30, Name = "Analog Input", Variation = 1 },
                new DNP3DefaultVariation { ObjectGroup = 32, Name = "Analog Input Event", Variation = 1 },
                new DNP3DefaultVariation { ObjectGroup = 40, Name = "Analog Output Status", Variation = 1 },
            };
        }

        public bool EnableConfirmation { get; set; }

        public ushort MaxResponseSize { get; set; }

        /// <summary>Milliseconds.</summary>
        public uint ConfirmationTimeout { get; set; }

        /// <summary>Milliseconds.</summary>
        public uint SelectTimeout { get; set; }

        public bool TimeSyncEnabled { get; set; }

        /// <summary>Minutes.</summary>
        public uint TimeSyncInterval { get; set; }

        /// <summary>
        /// The channel id unsolicited responses are sent on.
        /// </summary>
        public ushort UnsolicitedChannel { get; set; }

        public bool EnableUnsolicited { get; set; }

        public byte NumberOfRetries { get; set; }

        /// <summary>
        /// Report the events of restored points.
        /// </summary>
        public bool EnableRestoreEvents { get; set; }

        /// <summary>
        /// Send the initial unsolicited (null) response on startup.
        /// </summary>
        public bool SendInitialUnsolicited { get; set; }

        /// <summary>
        /// Per event class 1..3 (index 0..2): unsolicited responses on, the number of events that triggers one and
        /// the hold time in seconds after the first event.
        /// </summary>
        public bool[] ClassUnsolicited { get; } = new bool[3];

        public ushort[] ClassEventNumber { get; } = { 5, 5, 5 };

        public ushort[] ClassHoldTime { get; } = { 5, 5, 5 };

        public List<DNP3DefaultVariation> DefaultVariations { get; private set; }
    }
}
