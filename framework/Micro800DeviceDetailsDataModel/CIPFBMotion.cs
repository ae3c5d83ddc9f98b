namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The feedback motion configuration of the controller: its feedback axes.
    /// </summary>
    [Serializable]
    public class CIPFBMotion : CIPObject
    {
        private readonly List<FBAxis> axes = new List<FBAxis>();

        public CIPFBMotion()
            : base(SuperTDBConstants.GUID_CIPFBMotion, 1)
        {
        }

        /// <summary>
        /// The configured feedback axes, in the order of the device tree.
        /// </summary>
        public List<FBAxis> Axes
        {
            get { return axes; }
        }
    }
}
