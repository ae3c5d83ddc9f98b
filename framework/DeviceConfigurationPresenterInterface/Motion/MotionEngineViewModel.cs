namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The motion engine page: the PTO axes and the feedback axes configured on the controller.
    /// </summary>
    public class MotionEngineViewModel : CCWViewModelBase
    {
        private CIPMotion motion;
        private CIPFBMotion fbMotion;

        public MotionEngineViewModel(CIPMotion cipMotion, CIPFBMotion cipFBMotion)
        {
            motion = cipMotion;
            fbMotion = cipFBMotion;
        }

        /// <summary>
        /// The motion configuration shown; null when the controller has none.
        /// </summary>
        public CIPMotion cipMotion
        {
            get { return motion; }
            set
            {
                motion = value;
                OnPropertyChanged(nameof(cipMotion));
                OnPropertyChanged(nameof(ConfiguredAxis));
            }
        }

        /// <summary>
        /// The feedback motion configuration shown; null when the controller has none.
        /// </summary>
        public CIPFBMotion cipFBMotion
        {
            get { return fbMotion; }
            set
            {
                fbMotion = value;
                OnPropertyChanged(nameof(cipFBMotion));
                OnPropertyChanged(nameof(FBAxes));
            }
        }

        /// <summary>
        /// The configured PTO axes.
        /// </summary>
        public IEnumerable<CIPMotion.Axis> ConfiguredAxis
        {
            get { return motion == null ? new List<CIPMotion.Axis>() : new List<CIPMotion.Axis>(motion.ConfiguredAxis); }
        }

        /// <summary>
        /// The configured feedback axes.
        /// </summary>
        public IEnumerable<FBAxis> FBAxes
        {
            get { return fbMotion == null ? new List<FBAxis>() : new List<FBAxis>(fbMotion.Axes); }
        }
    }
}
