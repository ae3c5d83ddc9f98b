namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The General page of a PTO axis: its name, its PTO channel, and the embedded I/O its signals can use.
    /// </summary>
    public class MotionAxisGeneralConfigViewModel : MotionConfigViewModel, IDataErrorInfo
    {
        /// <summary>
        /// The value of PTOChannel that means "no channel".
        /// </summary>
        public const string UnassignedPto = "-1";

        private string rejectedAxisName;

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
            get
            {
                if (rejectedAxisName != null)
                {
                    return rejectedAxisName;
                }

                return Axis == null ? string.Empty : Axis.Name;
            }

            set
            {
                if (Axis == null)
                {
                    return;
                }

                rejectedAxisName = AxisNameRules.Validate(value, Axis) == null ? null : value;
                if (rejectedAxisName == null && value != Axis.Name)
                {
                    Axis.Name = value;
                    NotifyAxisEdited();
                    OnPropertyChanged();
                    AxisNameChanged?.Invoke(this, new AxisNameChangedEventArgs(Axis.LogicalId, value));
                    return;
                }

                OnPropertyChanged();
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
            }
        }

        /// <summary>
        /// The embedded input channels that the axis's input signals can use.
        /// </summary>
        public ushort[] InputChannels { get; private set; }

        /// <summary>
        /// The embedded output channels that the axis's output signals can use.
        /// </summary>
        public ushort[] OutputChannels { get; private set; }

        /// <summary>
        /// The logical id of the feedback axis paired with this axis, or 0 when it has none.
        /// </summary>
        public ushort LogicalFBAxisId
        {
            get { return Axis == null ? (ushort)0 : MotionConfigPresenter.GetPairedFBAxisId(Axis.LogicalId); }
        }

        public string Error
        {
            get { return this[nameof(AxisName)]; }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(AxisName) && rejectedAxisName != null)
                {
                    return AxisNameRules.Validate(rejectedAxisName, Axis);
                }

                return null;
            }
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
            rejectedAxisName = null;
            OnPropertyChanged(string.Empty);
        }

        protected override void OnAxisSet()
        {
            rejectedAxisName = null;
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
