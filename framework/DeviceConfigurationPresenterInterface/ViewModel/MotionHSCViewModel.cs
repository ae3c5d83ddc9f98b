namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The motion side of an HSC plug-in module: its working mode and the feedback axis whose encoder it reads, if any.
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
        /// HighSpeedCounter while the module serves a feedback axis; Instruction while the HSC instructions use it.
        /// </summary>
        public eMotionHscMode WorkingMode { get; private set; }

        /// <summary>
        /// The logical id of the feedback axis associated with the module; 0 when there is none.
        /// </summary>
        public ushort LogicalFBAxisID { get; private set; }

        /// <summary>
        /// The name of the associated feedback axis, shown on the link; empty when there is none.
        /// </summary>
        public string FBAxisName { get; private set; }

        /// <summary>
        /// Reads the mode and the association of the module again from the configuration.
        /// </summary>
        public void Update()
        {
            UPModuleObject module = UPModuleObject.FindInSlot(Slot - 1);
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            FBAxis axis = cipFBMotion == null ? null : cipFBMotion.Axes.FirstOrDefault(a => a.AssociateModule == Slot);
            LogicalFBAxisID = axis == null ? (ushort)0 : axis.LogicalId;
            FBAxisName = axis == null ? string.Empty : axis.Name;
            WorkingMode = module == null ? eMotionHscMode.Instruction : module.HscMode;
            OnPropertyChanged(string.Empty);
        }
    }
}
