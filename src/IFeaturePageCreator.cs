namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    using System;
    using System.Windows.Controls;

    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

    /// <summary>
    /// Supplies feature page controls and their view models, keyed by tree tag and by category id.
    /// </summary>
    internal interface IFeaturePageCreator
    {
        /// <summary>
        /// Get featurePage control by category
        /// </summary>
        /// <param name="tag">feature tag</param>
        /// <returns>feature control</returns>
        UserControl GetControl(DeviceInfoTreeTag tag);

        /// <summary>
        /// Reset some controls
        /// </summary>
        void ResetControl();

        /// <summary>
        /// Get viewmodel by featurepage category
        /// </summary>
        /// <param name="featurePageCategory">featurePage category</param>
        /// <returns>viewmodel</returns>
        CCWViewModelBase GetViewModel(Guid featurePageCategory);
    }
}
