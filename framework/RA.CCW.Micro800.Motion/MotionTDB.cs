namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// The motion metadata of the project's controller: how many PTO channels it has and how many axes it can run.
    /// </summary>
    public class MotionTDB
    {
        public MotionTDB(int ptoChannelCount, int maxAxisCount)
        {
            PtoChannelCount = ptoChannelCount;
            MaxAxisCount = maxAxisCount;
        }

        /// <summary>
        /// The number of pulse train output channels; their ids run from 0 to PtoChannelCount - 1.
        /// </summary>
        public int PtoChannelCount { get; private set; }

        public int MaxAxisCount { get; private set; }
    }
}
