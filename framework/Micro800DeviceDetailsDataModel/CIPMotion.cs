namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The motion configuration of the controller: its motion metadata and the PTO axes configured on it.
    /// </summary>
    [Serializable]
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
        [Serializable]
        public class PtoChannel
        {
            public PtoChannel(ushort motionPtoId)
            {
                MotionPtoId = motionPtoId;
            }

            public ushort MotionPtoId { get; private set; }
        }

        /// <summary>
        /// A PTO axis: the PTO channel that drives it, its drive signals, limits, dynamics and homing. Velocities are
        /// in user units per second, accelerations per second², jerks per second³.
        /// </summary>
        [Serializable]
        public class Axis : MotionAxisBase
        {
            public Axis(ushort logicalId, string name)
                : base(logicalId, name)
            {
                DirectionMode = DirectionMode.Both;
                MaxVelocity = 100;
                MaxAcceleration = MaxDeceleration = 1000;
                MaxJerk = EStopJerk = HomingJerk = 10000;
                EStopDeceleration = 2000;
                HomingVelocity = 10;
                HomingAcceleration = HomingDeceleration = 100;
                CreepVelocity = 1;
            }

            /// <summary>
            /// The PTO channel of the axis; null while the axis has none.
            /// </summary>
            public PtoChannel Pto { get; set; }

            public bool IsAxisUnAssigned
            {
                get { return Pto == null; }
            }

            public DirectionMode DirectionMode { get; set; }

            public DirectionPolarity DirectionPolarity { get; set; }

            public bool DriveEnable { get; set; }

            public ushort DriveEnableOutput { get; set; }

            public ActiveLevel DriveEnableActiveLevel { get; set; }

            public bool DriveReady { get; set; }

            public ushort DriveReadyInput { get; set; }

            public ActiveLevel DriveReadyActiveLevel { get; set; }

            public bool InPosition { get; set; }

            public ushort InPositionInput { get; set; }

            public ActiveLevel InPositionActiveLevel { get; set; }

            public bool TouchProbe { get; set; }

            public ActiveLevel TouchProbeActiveLevel { get; set; }

            public HardStop HardStop { get; set; }

            public bool LowerHardLimitEnabled { get; set; }

            public ActiveLevel LowerHardLimitActiveLevel { get; set; }

            public bool UpperHardLimitEnabled { get; set; }

            public ActiveLevel UpperHardLimitActiveLevel { get; set; }

            public double StartStopVelocity { get; set; }

            public double MaxVelocity { get; set; }

            public double MaxAcceleration { get; set; }

            public double MaxDeceleration { get; set; }

            public double MaxJerk { get; set; }

            public EStopType EStopType { get; set; }

            public double EStopVelocity { get; set; }

            public double EStopDeceleration { get; set; }

            public double EStopJerk { get; set; }

            public HomeDirectionMode HomingDirection { get; set; }

            public double HomingVelocity { get; set; }

            public double HomingAcceleration { get; set; }

            public double HomingDeceleration { get; set; }

            public double HomingJerk { get; set; }

            public double CreepVelocity { get; set; }

            public double HomeOffset { get; set; }

            public bool HomeSwitchEnabled { get; set; }

            public ActiveLevel HomeSwitchActiveLevel { get; set; }

            public bool HomeMarkerEnabled { get; set; }

            public ushort HomeMarkerInput { get; set; }

            public ActiveLevel HomeMarkerActiveLevel { get; set; }
        }
    }
}
