namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Linq;

    /// <summary>
    /// What a PTO axis and a feedback axis have in common: name, motor and load settings, and soft limits.
    /// </summary>
    [Serializable]
    public abstract class MotionAxisBase
    {
        private static readonly string[] NotCopied = { "LogicalId", "Name", "Pto", "AssociateModule", "PairedAxisLogicalID" };

        protected MotionAxisBase(ushort logicalId, string name)
        {
            LogicalId = logicalId;
            Name = name;
            StepsPerRevolution = 1000;
            TravelPerRevolution = 1;
            PositionUnit = "mm";
            UpperSoftLimit = 1000;
        }

        public ushort LogicalId { get; private set; }

        public string Name { get; set; }

        /// <summary>
        /// The pulses that make one motor revolution.
        /// </summary>
        public uint StepsPerRevolution { get; set; }

        /// <summary>
        /// The distance the load moves in one motor revolution, in user units.
        /// </summary>
        public double TravelPerRevolution { get; set; }

        /// <summary>
        /// The user unit of positions (for example "mm"); velocities are in this unit per second.
        /// </summary>
        public string PositionUnit { get; set; }

        public bool LowerSoftLimitEnabled { get; set; }

        public double LowerSoftLimit { get; set; }

        public bool UpperSoftLimitEnabled { get; set; }

        public double UpperSoftLimit { get; set; }

        /// <summary>
        /// Copies every setting of the other axis of the same kind, except its identity, its channel and its links.
        /// </summary>
        public void CopySettingsFrom(MotionAxisBase source)
        {
            foreach (var property in GetType().GetProperties().Where(p => p.CanWrite && p.GetSetMethod() != null && !NotCopied.Contains(p.Name)))
            {
                property.SetValue(this, property.GetValue(source));
            }
        }
    }
}
