namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The default variation section of the DNP3 slave page; its table is edited in a dialog.
    /// </summary>
    public class DNP3DefaultVariationViewModel : DNP3SlaveSectionViewModel
    {
        /// <summary>
        /// The application layer settings that hold the default variations; null without a slave object.
        /// </summary>
        public DNP3ApplicationLayerObject ApplicationLayerObject
        {
            get { return Slave == null ? null : Slave.ApplicationLayer; }
        }
    }
}
