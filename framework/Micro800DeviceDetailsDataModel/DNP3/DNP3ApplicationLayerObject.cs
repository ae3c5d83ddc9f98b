namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System.Collections.Generic;

    /// <summary>
    /// The application layer settings of the DNP3 slave.
    /// </summary>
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

        public List<DNP3DefaultVariation> DefaultVariations { get; private set; }
    }
}
