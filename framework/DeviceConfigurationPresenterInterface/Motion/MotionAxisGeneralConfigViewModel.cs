namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The General page of a PTO axis: its name, its PTO channel with the outputs it drives, and the drive signals on
    /// the embedded I/O.
    /// </summary>
    public class MotionAxisGeneralConfigViewModel : MotionConfigViewModel
    {
        /// <summary>
        /// The value of PTOChannel that means "no channel".
        /// </summary>
        public const string UnassignedPto = "-1";

        /// <summary>
        /// Raised after the axis got another PTO channel, with the axis.
        /// </summary>
        public event Action<CIPMotion.Axis> PTOChannelChanged;

        /// <summary>
        /// Raised after the axis was renamed.
        /// </summary>
        public event AxisNameChangedEventHandler AxisNameChanged;

        /// <summary>
        /// The axis name. A name that breaks the rules is kept on the page with its error and is not written.
        /// </summary>
        public string AxisName
        {
            get { return Shown(Axis == null ? string.Empty : Axis.Name); }
            set
            {
                if (Write(value, AxisName, AxisNameRules.Validate(value, Axis), v => Axis.Name = v))
                {
                    AxisNameChanged?.Invoke(this, new AxisNameChangedEventArgs(Axis.LogicalId));
                }
            }
        }

        /// <summary>
        /// The PTO channels the axis may use; "-1" is no channel.
        /// </summary>
        public string[] AvailablePTOs { get; private set; }

        /// <summary>
        /// The PTO channel of the axis, one of AvailablePTOs.
        /// </summary>
        public string PTOChannel
        {
            get
            {
                if (Axis == null || Axis.IsAxisUnAssigned)
                {
                    return UnassignedPto;
                }

                return Axis.Pto.MotionPtoId.ToString(CultureInfo.InvariantCulture);
            }

            set
            {
                if (Axis == null || value == null || value == PTOChannel)
                {
                    return;
                }

                Axis.Pto = value == UnassignedPto ? null : new CIPMotion.PtoChannel(ushort.Parse(value, CultureInfo.InvariantCulture));
                NotifyAxisEdited();
                OnPropertyChanged();
                OnPropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// The embedded output that carries the pulses of the axis's PTO channel.
        /// </summary>
        public string PulseOutput
        {
            get { return Axis == null || Axis.IsAxisUnAssigned || MotionValidators.MotionTDB == null ? string.Empty : OutputName(MotionValidators.MotionTDB.PulseOutput(Axis.Pto.MotionPtoId)); }
        }

        /// <summary>
        /// The embedded output that carries the direction of the axis's PTO channel.
        /// </summary>
        public string DirectionOutput
        {
            get { return Axis == null || Axis.IsAxisUnAssigned || MotionValidators.MotionTDB == null ? string.Empty : OutputName(MotionValidators.MotionTDB.DirectionOutput(Axis.Pto.MotionPtoId)); }
        }

        /// <summary>
        /// The embedded input channels that the axis's input signals can use.
        /// </summary>
        public ushort[] InputChannels { get; private set; }

        /// <summary>
        /// The embedded output channels that the axis's output signals can use.
        /// </summary>
        public ushort[] OutputChannels { get; private set; }

        public bool DriveEnable
        {
            get { return Axis != null && Axis.DriveEnable; }
            set { Write(value, DriveEnable, null, v => Axis.DriveEnable = v); }
        }

        /// <summary>
        /// The output that enables the drive; it cannot be the pulse or direction output of the axis.
        /// </summary>
        public ushort DriveEnableOutput
        {
            get { return Shown(Axis == null ? (ushort)0 : Axis.DriveEnableOutput); }
            set
            {
                bool taken = OutputName(value) == PulseOutput || OutputName(value) == DirectionOutput;
                Write(value, DriveEnableOutput, taken ? "The output drives the pulses or the direction of the axis." : null, v => Axis.DriveEnableOutput = v);
            }
        }

        public ActiveLevel DriveEnableActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.DriveEnableActiveLevel; }
            set { Write(value, DriveEnableActiveLevel, null, v => Axis.DriveEnableActiveLevel = v); }
        }

        public bool DriveReady
        {
            get { return Axis != null && Axis.DriveReady; }
            set { Write(value, DriveReady, null, v => Axis.DriveReady = v); }
        }

        public ushort DriveReadyInput
        {
            get { return Axis == null ? (ushort)0 : Axis.DriveReadyInput; }
            set { Write(value, DriveReadyInput, null, v => Axis.DriveReadyInput = v); }
        }

        public ActiveLevel DriveReadyActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.DriveReadyActiveLevel; }
            set { Write(value, DriveReadyActiveLevel, null, v => Axis.DriveReadyActiveLevel = v); }
        }

        public bool InPosition
        {
            get { return Axis != null && Axis.InPosition; }
            set { Write(value, InPosition, null, v => Axis.InPosition = v); }
        }

        public ushort InPositionInput
        {
            get { return Axis == null ? (ushort)0 : Axis.InPositionInput; }
            set { Write(value, InPositionInput, null, v => Axis.InPositionInput = v); }
        }

        public ActiveLevel InPositionActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.InPositionActiveLevel; }
            set { Write(value, InPositionActiveLevel, null, v => Axis.InPositionActiveLevel = v); }
        }

        public bool TouchProbe
        {
            get { return Axis != null && Axis.TouchProbe; }
            set { Write(value, TouchProbe, null, v => Axis.TouchProbe = v); }
        }

        /// <summary>
        /// The fixed touch probe input of the axis's PTO channel.
        /// </summary>
        public string TouchProbeInput
        {
            get { return FixedInputName(3); }
        }

        public ActiveLevel TouchProbeActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.TouchProbeActiveLevel; }
            set { Write(value, TouchProbeActiveLevel, null, v => Axis.TouchProbeActiveLevel = v); }
        }

        /// <summary>
        /// The logical id of the feedback axis paired with this axis, or 0 when it has none.
        /// </summary>
        public ushort LogicalFBAxisId
        {
            get { return Axis == null ? (ushort)0 : MotionConfigPresenter.GetPairedFBAxisId(Axis.LogicalId); }
        }

        /// <summary>
        /// Makes a change of PTOChannel raise PTOChannelChanged (once, however often it is called).
        /// </summary>
        public void RegisterPTOPropertyChangedEvent()
        {
            PropertyChanged -= OnOwnPropertyChanged;
            PropertyChanged += OnOwnPropertyChanged;
        }

        /// <summary>
        /// Gives the page the PTO channels and the embedded I/O channels to choose from.
        /// </summary>
        public void SetDeviceProperties(string[] availablePtos, ushort[] inputChannels, ushort[] outputChannels)
        {
            AvailablePTOs = availablePtos;
            InputChannels = inputChannels;
            OutputChannels = outputChannels;
            ClearRejected();
            OnPropertyChanged(string.Empty);
        }

        private void OnOwnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PTOChannel) && Axis != null)
            {
                PTOChannelChanged?.Invoke(Axis);
            }
        }
    }
}
