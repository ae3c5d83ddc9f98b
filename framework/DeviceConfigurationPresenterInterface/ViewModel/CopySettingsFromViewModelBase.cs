namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Base of the "copy settings from" dialogs: it offers the other axes of the same kind and copies the settings of
    /// the chosen one into the axis of the dialog.
    /// </summary>
    public abstract class CopySettingsFromViewModelBase : CCWViewModelBase
    {
        private readonly List<MotionAxisBase> sources;
        private readonly object configuration;

        protected CopySettingsFromViewModelBase(ushort logicalID, IEnumerable<MotionAxisBase> axes, object configuration)
        {
            LogicalID = logicalID;
            this.configuration = configuration;
            List<MotionAxisBase> all = axes.ToList();
            Target = all.FirstOrDefault(a => a.LogicalId == logicalID);
            sources = all.Where(a => a.LogicalId != logicalID).ToList();
            SelectedSource = SourceAxes.FirstOrDefault();
        }

        /// <summary>
        /// The logical id of the axis that receives the settings.
        /// </summary>
        public ushort LogicalID { get; private set; }

        /// <summary>
        /// The names of the axes the settings can be copied from.
        /// </summary>
        public IList<string> SourceAxes
        {
            get { return sources.Select(a => a.Name).ToList(); }
        }

        /// <summary>
        /// The name of the axis to copy from; the first one at the start.
        /// </summary>
        public string SelectedSource { get; set; }

        /// <summary>
        /// The axis that receives the settings, or null when it is gone.
        /// </summary>
        protected MotionAxisBase Target { get; private set; }

        /// <summary>
        /// Copies the settings of the chosen axis into the axis of the dialog (the OK button). False when there is
        /// nothing to copy.
        /// </summary>
        public bool Copy()
        {
            MotionAxisBase source = sources.FirstOrDefault(a => a.Name == SelectedSource);
            if (source == null || Target == null)
            {
                return false;
            }

            Target.CopySettingsFrom(source);
            AfterCopy();
            DeviceInfo.Instance.EditedConfiguationChanged(configuration);
            return true;
        }

        /// <summary>
        /// Keeps the settings shared with a paired axis in step after a copy.
        /// </summary>
        protected abstract void AfterCopy();
    }
}
