namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;

    /// <summary>
    /// The variation a DNP3 object group is reported in when the master asks for variation 0.
    /// </summary>
    [Serializable]
    public class DNP3DefaultVariation
    {
        public int ObjectGroup { get; set; }

        public string Name { get; set; }

        public int Variation { get; set; }
    }
}
