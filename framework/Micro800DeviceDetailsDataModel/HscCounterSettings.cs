namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// The settings of one HSC instruction counter of an HSC plug-in module. The choices are indexes into the lists of
    /// HscInstructionCounterViewModelBase.
    /// </summary>
    [Serializable]
    public class HscCounterSettings
    {
        public HscCounterSettings()
        {
            UserUnit = "Pulse";
            PulsesPerUserUnit = 1;
            CyclicPeriod = 100;
        }

        public int Mode { get; set; }

        /// <summary>
        /// 0 = linear, 1 = ring.
        /// </summary>
        public int CounterType { get; set; }

        /// <summary>
        /// 0 = up, 1 = down.
        /// </summary>
        public int Direction { get; set; }

        public string UserUnit { get; set; }

        public double PulsesPerUserUnit { get; set; }

        /// <summary>
        /// The period over which the rate is measured, in milliseconds.
        /// </summary>
        public uint CyclicPeriod { get; set; }

        public bool InvertZ { get; set; }

        public int Function { get; set; }
    }
}
