namespace RA.CCW.Micro800.Motion
{
    using System;

    /// <summary>
    /// The motion metadata of the project's controller: its PTO channels, the fastest pulse
    /// train, and the embedded I/O that each PTO channel is wired to.
    /// </summary>
    [Serializable]
    public class MotionTDB
    {
        public MotionTDB(int ptoChannelCount)
        {
            PtoChannelCount = ptoChannelCount;
            MaxPulseFrequency = 100000;
        }

        /// <summary>
        /// The number of pulse train output channels; their ids run from 0 to PtoChannelCount - 1.
        /// </summary>
        public int PtoChannelCount { get; private set; }

        /// <summary>
        /// The highest pulse rate of a PTO channel, in pulses per second.
        /// </summary>
        public double MaxPulseFrequency { get; set; }

        /// <summary>
        /// The embedded output that carries the pulses of PTO channel pto.
        /// </summary>
        public ushort PulseOutput(ushort pto)
        {
            return pto;
        }

        /// <summary>
        /// The embedded output that carries the direction of PTO channel pto.
        /// </summary>
        public ushort DirectionOutput(ushort pto)
        {
            return (ushort)(pto + PtoChannelCount);
        }

        /// <summary>
        /// The fixed embedded input of a PTO channel: each channel owns four inputs from 4 * pto on, in the order home
        /// switch (0), lower hard limit (1), upper hard limit (2), touch probe (3).
        /// </summary>
        public ushort FixedInput(ushort pto, int signal)
        {
            return (ushort)(4 * pto + signal);
        }
    }
}
