namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;

    /// <summary>
    /// A security statistic of the DNP3 slave and the change of it that raises an event.
    /// </summary>
    [Serializable]
    public class DNP3StatisticThreshold
    {
        public int Index { get; set; }

        public string Name { get; set; }

        public uint Threshold { get; set; }
    }
}
