namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.ComponentModel;

    /// <summary>
    /// The General page of a feedback axis: its name and the HSC plug-in module that reads its encoder.
    /// </summary>
    public class MotionFBAxisGeneralConfigViewModel : MotionFBAxisConfigViewModel, IDataErrorInfo
    {
        private string rejectedAxisName;

        /// <summary>
        /// Raised after the axis was renamed.
        /// </summary>
        public event AxisNameChangedEventHandler FBAxisNameChanged;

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

                return FBAxis == null ? string.Empty : FBAxis.Name;
            }

            set
            {
                if (FBAxis == null)
                {
                    return;
                }

                rejectedAxisName = AxisNameRules.Validate(value, FBAxis) == null ? null : value;
                if (rejectedAxisName == null && value != FBAxis.Name)
                {
                    FBAxis.Name = value;
                    NotifyFBAxisEdited();
                    OnPropertyChanged();
                    FBAxisNameChanged?.Invoke(this, new AxisNameChangedEventArgs(FBAxis.LogicalId, value));
                    return;
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The 1-based slot of the HSC plug-in module associated with the axis; 0 when there is none.
        /// </summary>
        public ushort AssociateModule
        {
            get { return FBAxis == null ? (ushort)0 : FBAxis.AssociateModule; }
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
                    return AxisNameRules.Validate(rejectedAxisName, FBAxis);
                }

                return null;
            }
        }

        /// <summary>
        /// Drops the values typed for the previous axis (a rejected name).
        /// </summary>
        public void ResetVariables()
        {
            rejectedAxisName = null;
            OnPropertyChanged(nameof(AxisName));
        }
    }
}
