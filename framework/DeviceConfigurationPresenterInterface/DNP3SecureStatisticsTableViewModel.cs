namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The security statistics threshold dialog: edits copies of the thresholds of the DNP3 slave object, which
    /// <see cref="Apply"/> writes back on OK.
    /// </summary>
    public class DNP3SecureStatisticsTableViewModel : DNP3TableViewModel
    {
        private readonly DNP3SlaveObject slave;

        public DNP3SecureStatisticsTableViewModel()
        {
            slave = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DNP3Slave, 0xFFFF) as DNP3SlaveObject;
            Rows = slave == null
                ? new List<DNP3StatisticThreshold>()
                : slave.StatisticThresholds
                    .Select(t => new DNP3StatisticThreshold { Index = t.Index, Name = t.Name, Threshold = t.Threshold })
                    .ToList();
        }

        public IList<DNP3StatisticThreshold> Rows { get; private set; }

        /// <summary>
        /// Writes the edited thresholds to the DNP3 slave object.
        /// </summary>
        public override void Apply()
        {
            if (slave == null)
            {
                return;
            }

            foreach (DNP3StatisticThreshold row in Rows)
            {
                DNP3StatisticThreshold target = slave.StatisticThresholds.FirstOrDefault(t => t.Index == row.Index);
                if (target != null)
                {
                    target.Threshold = row.Threshold;
                }
            }
        }
    }
}
