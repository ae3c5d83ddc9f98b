namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The General page of a feedback axis: its name, the PTO axis it is paired with, its encoder type and the HSC
    /// plug-in module that reads its encoder.
    /// </summary>
    public class MotionFBAxisGeneralConfigViewModel : MotionFBAxisConfigViewModel
    {
        /// <summary>
        /// Raised after the axis was renamed.
        /// </summary>
        public event AxisNameChangedEventHandler FBAxisNameChanged;

        /// <summary>
        /// The encoder types an HSC module can count.
        /// </summary>
        public string[] EncoderTypes
        {
            get { return new[] { "Quadrature", "Pulse/Direction", "Up/Down" }; }
        }

        /// <summary>
        /// The axis name. A name that breaks the rules is kept on the page with its error and is not written.
        /// </summary>
        public string AxisName
        {
            get { return Shown(FBAxis == null ? string.Empty : FBAxis.Name); }
            set
            {
                if (Write(value, AxisName, AxisNameRules.Validate(value, FBAxis), v => FBAxis.Name = v))
                {
                    FBAxisNameChanged?.Invoke(this, new AxisNameChangedEventArgs(FBAxis.LogicalId));
                }
            }
        }

        /// <summary>
        /// The 1-based slot of the HSC plug-in module associated with the axis; 0 when there is none.
        /// </summary>
        public ushort AssociateModule
        {
            get { return FBAxis == null ? (ushort)0 : FBAxis.AssociateModule; }
        }

        public string EncoderType
        {
            get { return FBAxis == null ? string.Empty : FBAxis.EncoderType; }
            set { Write(value, EncoderType, EncoderTypes.Contains(value) ? null : "Choose one of the encoder types.", v => FBAxis.EncoderType = v); }
        }

        /// <summary>
        /// The PTO axes this axis can be paired with (those no other feedback axis is paired with), by logical id,
        /// after "None" (0).
        /// </summary>
        public IList<KeyValuePair<ushort, string>> PairingOptions
        {
            get
            {
                var options = new List<KeyValuePair<ushort, string>> { new KeyValuePair<ushort, string>(0, "None") };
                CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
                CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
                if (cipMotion != null)
                {
                    options.AddRange(cipMotion.ConfiguredAxis
                        .Where(a => cipFBMotion == null || !cipFBMotion.Axes.Any(f => f != FBAxis && f.PairedAxisLogicalID == a.LogicalId))
                        .Select(a => new KeyValuePair<ushort, string>(a.LogicalId, a.Name)));
                }

                return options;
            }
        }

        /// <summary>
        /// Drops the values typed for the previous axis (a rejected name).
        /// </summary>
        public void ResetVariables()
        {
            ClearRejected();
            OnPropertyChanged(string.Empty);
        }
    }
}
