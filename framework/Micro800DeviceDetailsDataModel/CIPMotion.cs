namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System.Collections.Generic;
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The motion configuration of the controller: its motion metadata and the PTO axes configured on it.
    /// </summary>
    public class CIPMotion : CIPObject
    {
        private readonly List<Axis> configuredAxis = new List<Axis>();

        public CIPMotion(MotionTDB motionTDB)
            : base(SuperTDBConstants.GUID_CIPMotion, 1)
        {
            MotionTDB = motionTDB;
        }

        public MotionTDB MotionTDB { get; private set; }

        /// <summary>
        /// The configured PTO axes, in the order of the device tree.
        /// </summary>
        public List<Axis> ConfiguredAxis
        {
            get { return configuredAxis; }
        }

        /// <summary>
        /// One pulse train output channel of the controller.
        /// </summary>
        public class PtoChannel
        {
            public PtoChannel(ushort motionPtoId)
            {
                MotionPtoId = motionPtoId;
            }

            public ushort MotionPtoId { get; private set; }
        }

        /// <summary>
        /// A PTO axis: its name, the PTO channel that drives it, and its motor and load settings.
        /// </summary>
        public class Axis
        {
            public Axis(ushort logicalId, string name)
            {
                LogicalId = logicalId;
                Name = name;
                StepsPerRevolution = 1000;
                TravelPerRevolution = 1;
            }

            public ushort LogicalId { get; private set; }

            public string Name { get; set; }

            /// <summary>
            /// The PTO channel of the axis; null while the axis has none.
            /// </summary>
            public PtoChannel Pto { get; set; }

            public bool IsAxisUnAssigned
            {
                get { return Pto == null; }
            }

            /// <summary>
            /// The pulses that make one motor revolution.
            /// </summary>
            public uint StepsPerRevolution { get; set; }

            /// <summary>
            /// The distance the load moves in one motor revolution, in user units.
            /// </summary>
            public double TravelPerRevolution { get; set; }
        }
    }
}
