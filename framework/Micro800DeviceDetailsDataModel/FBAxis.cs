namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// A feedback axis: an encoder read by an HSC plug-in module, optionally paired with a PTO axis.
    /// </summary>
    [Serializable]
    public class FBAxis : MotionAxisBase
    {
        public FBAxis(ushort logicalId, string name)
            : base(logicalId, name)
        {
            EncoderType = "Quadrature";
        }

        /// <summary>
        /// The 1-based slot of the HSC plug-in module that reads the encoder; 0 when no module is associated.
        /// </summary>
        public ushort AssociateModule { get; set; }

        /// <summary>
        /// The logical id of the PTO axis this axis is paired with; 0 when it is not paired.
        /// </summary>
        public ushort PairedAxisLogicalID { get; set; }

        /// <summary>
        /// How the encoder signals are counted (one of MotionFBAxisGeneralConfigViewModel.EncoderTypes).
        /// </summary>
        public string EncoderType { get; set; }
    }
}
