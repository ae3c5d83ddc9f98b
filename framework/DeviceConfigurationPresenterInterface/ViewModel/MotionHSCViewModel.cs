namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The motion side of an HSC plug-in module: the feedback axis whose encoder it reads, if any.
    /// </summary>
    public class MotionHSCViewModel : CCWViewModelBase
    {
        public MotionHSCViewModel(int slot)
        {
            Slot = slot;
            Update();
        }

        /// <summary>
        /// The 1-based slot of the module.
        /// </summary>
        public int Slot { get; private set; }

        /// <summary>
        /// HighSpeedCounter while a feedback axis uses the module; otherwise the module serves the HSC instructions.
        /// </summary>
        public eMotionHscMode WorkingMode { get; private set; }

        /// <summary>
        /// The logical id of the feedback axis associated with the module; 0 when there is none.
        /// </summary>
        public ushort LogicalFBAxisID { get; private set; }

        /// <summary>
        /// Reads the association of the module again from the configuration.
        /// </summary>
        public void Update()
        {
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            FBAxis axis = cipFBMotion == null ? null : cipFBMotion.Axes.FirstOrDefault(a => a.AssociateModule == Slot);
            LogicalFBAxisID = axis == null ? (ushort)0 : axis.LogicalId;
            WorkingMode = axis == null ? eMotionHscMode.Instruction : eMotionHscMode.HighSpeedCounter;
            OnPropertyChanged(string.Empty);
        }
    }
}
