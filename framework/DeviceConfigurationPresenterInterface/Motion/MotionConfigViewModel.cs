namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System;
    using System.Globalization;
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.MotionHSC;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Base of the view models of the pages of one PTO axis.
    /// </summary>
    public abstract class MotionConfigViewModel : AxisConfigViewModelBase
    {
        /// <summary>
        /// Raised after a setting that the paired feedback axis shares changed.
        /// </summary>
        public event EventHandler<PairingInfoChangedEventArgs> PairingInfoChanged;

        /// <summary>
        /// The levels a drive, limit or home signal can be active at.
        /// </summary>
        public Array ActiveLevels
        {
            get { return Enum.GetValues(typeof(ActiveLevel)); }
        }

        /// <summary>
        /// The axis the page shows; null until SetAxis.
        /// </summary>
        protected CIPMotion.Axis Axis { get; private set; }

        protected override MotionAxisBase AxisData
        {
            get { return Axis; }
        }

        /// <summary>
        /// Shows the axis on the page.
        /// </summary>
        public void SetAxis(CIPMotion.Axis axis)
        {
            Axis = axis;
            ClearRejected();
            OnAxisSet();
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Drops what the page kept of the previous axis.
        /// </summary>
        protected virtual void OnAxisSet()
        {
        }

        /// <summary>
        /// Marks the motion configuration as changed after the page changed the axis.
        /// </summary>
        protected void NotifyAxisEdited()
        {
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            DeviceInfo.Instance.EditedConfiguationChanged((object)cipMotion ?? Axis);
        }

        protected override void NotifyEdited()
        {
            NotifyAxisEdited();
        }

        protected override void OnSharedSettingChanged()
        {
            PairingInfoChanged?.Invoke(this, new PairingInfoChangedEventArgs(Axis.LogicalId));
        }

        /// <summary>
        /// The name of the fixed embedded input (MotionTDB.FixedInput) of the axis's PTO channel; empty without one.
        /// </summary>
        protected string FixedInputName(int signal)
        {
            MotionTDB tdb = MotionValidators.MotionTDB;
            return Axis == null || Axis.IsAxisUnAssigned || tdb == null ? string.Empty : InputName(tdb.FixedInput(Axis.Pto.MotionPtoId, signal));
        }

        protected static string InputName(ushort channel)
        {
            return "_IO_EM_DI_" + channel.ToString("00", CultureInfo.InvariantCulture);
        }

        protected static string OutputName(ushort channel)
        {
            return "_IO_EM_DO_" + channel.ToString("00", CultureInfo.InvariantCulture);
        }
    }
}
