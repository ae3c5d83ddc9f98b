namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    /// <summary>
    /// A feedback axis: an encoder read by an HSC plug-in module, optionally paired with a PTO axis.
    /// </summary>
    public class FBAxis
    {
        public FBAxis(ushort logicalId, string name)
        {
            LogicalId = logicalId;
            Name = name;
            StepsPerRevolution = 1000;
            TravelPerRevolution = 1;
        }

        public ushort LogicalId { get; private set; }

        public string Name { get; set; }

        /// <summary>
        /// The 1-based slot of the HSC plug-in module that reads the encoder; 0 when no module is associated.
        /// </summary>
        public ushort AssociateModule { get; set; }

        /// <summary>
        /// The logical id of the PTO axis this axis is paired with; 0 when it is not paired.
        /// </summary>
        public ushort PairedAxisLogicalID { get; set; }

        /// <summary>
        /// The encoder pulses of one motor revolution.
        /// </summary>
        public uint StepsPerRevolution { get; set; }

        /// <summary>
        /// The distance the load moves in one motor revolution, in user units.
        /// </summary>
        public double TravelPerRevolution { get; set; }
    }
}
