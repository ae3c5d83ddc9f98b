namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Finds the PTO and feedback axes of the configuration, lists the free PTO channels, and tells the host when an
    /// axis node must be relabelled.
    /// </summary>
    public class MotionConfigPresenter
    {
        static MotionConfigPresenter()
        {
            Instance = new MotionConfigPresenter();
        }

        private MotionConfigPresenter()
        {
        }

        public static MotionConfigPresenter Instance { get; private set; }

        /// <summary>
        /// The PTO axis with the logical id, or null when there is none (for example after it was removed).
        /// </summary>
        public CIPMotion.Axis GetAxis(ushort logicalId)
        {
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            return cipMotion == null ? null : cipMotion.ConfiguredAxis.FirstOrDefault(a => a.LogicalId == logicalId);
        }

        /// <summary>
        /// The feedback axis with the logical id, or null when there is none.
        /// </summary>
        public FBAxis GetFBAxis(ushort logicalId)
        {
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            return cipFBMotion == null ? null : cipFBMotion.Axes.FirstOrDefault(a => a.LogicalId == logicalId);
        }

        /// <summary>
        /// The ids of the PTO channels that no axis uses, as strings in ascending order.
        /// </summary>
        public string[] GetAvailablePTOs()
        {
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            if (cipMotion == null || cipMotion.MotionTDB == null)
            {
                return new string[0];
            }

            HashSet<ushort> used = new HashSet<ushort>(cipMotion.ConfiguredAxis.Where(a => !a.IsAxisUnAssigned).Select(a => a.Pto.MotionPtoId));
            List<string> available = new List<string>();
            for (ushort id = 0; id < cipMotion.MotionTDB.PtoChannelCount; id++)
            {
                if (!used.Contains(id))
                {
                    available.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }

            return available.ToArray();
        }

        /// <summary>
        /// Asks the host to relabel the node of the PTO axis.
        /// </summary>
        public void UpdateAxisNodeLabel(ushort logicalId)
        {
            Publish(CCWBridgeManagerConstants.CCWAxisNodeLabelChanged, logicalId);
        }

        /// <summary>
        /// Asks the host to relabel the node of the feedback axis.
        /// </summary>
        public void UpdateFBAxisNodeLabel(ushort logicalId)
        {
            Publish(CCWBridgeManagerConstants.CCWFBAxisNodeLabelChanged, logicalId);
        }

        /// <summary>
        /// Copies the shared settings of the PTO axis to the feedback axis paired with it.
        /// </summary>
        public void UpdateFBAxisPairingInfo(ushort logicalId)
        {
            CIPMotion.Axis axis = GetAxis(logicalId);
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            if (axis == null || cipFBMotion == null)
            {
                return;
            }

            foreach (FBAxis fbAxis in cipFBMotion.Axes.Where(a => a.PairedAxisLogicalID == logicalId))
            {
                CopySharedSettings(axis, fbAxis);
                DeviceInfo.Instance.EditedConfiguationChanged(cipFBMotion);
                UpdateFBAxisNodeLabel(fbAxis.LogicalId);
            }
        }

        /// <summary>
        /// Copies the settings a PTO axis shares with its paired feedback axis: motor and load, and soft limits.
        /// </summary>
        public static void CopySharedSettings(MotionAxisBase from, MotionAxisBase to)
        {
            to.StepsPerRevolution = from.StepsPerRevolution;
            to.TravelPerRevolution = from.TravelPerRevolution;
            to.PositionUnit = from.PositionUnit;
            to.LowerSoftLimitEnabled = from.LowerSoftLimitEnabled;
            to.LowerSoftLimit = from.LowerSoftLimit;
            to.UpperSoftLimitEnabled = from.UpperSoftLimitEnabled;
            to.UpperSoftLimit = from.UpperSoftLimit;
        }

        /// <summary>
        /// The logical id of the feedback axis paired with the PTO axis, or 0 when it has none.
        /// </summary>
        internal static ushort GetPairedFBAxisId(ushort logicalId)
        {
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            FBAxis fbAxis = cipFBMotion == null ? null : cipFBMotion.Axes.FirstOrDefault(a => a.PairedAxisLogicalID == logicalId);
            return fbAxis == null ? (ushort)0 : fbAxis.LogicalId;
        }

        private static void Publish(string message, ushort logicalId)
        {
            ICCWBridgeManager bridgeManager = CCWSingleton.Instance.GetCCWBridgeManager();
            bridgeManager.SetValue(message, logicalId);
            bridgeManager.Publish(message);
        }
    }
}
