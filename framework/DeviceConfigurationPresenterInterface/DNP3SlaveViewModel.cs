/*
 * Builds the DNP3 slave page from seven section view models that share one DNP3 slave object. The
 * constructor creates the sections first and then calls UpdateDataObjects. That method finds the
 * slave object in the device configuration, or creates and registers one, and loads it into each
 * section so all of them read and write the same instance.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 slave page: owns the DNP3 slave object of the configuration and gives one view model to each section.
    /// </summary>
    public class DNP3SlaveViewModel : CCWViewModelBase
    {
        public DNP3SlaveViewModel()
        {
            Dnp3ApplicationLayerViewModel = new DNP3ApplicationLayerViewModel();
            Dnp3SecureAuthenticationViewModel = new DNP3SecureAuthenticationViewModel();
            DNP3UpdateKeyConfigurationViewModel = new DNP3UpdateKeyConfigurationViewModel();
            DNP3CriticalFunctionCodeViewModel = new DNP3CriticalFunctionCodeViewModel();
            DNP3CAKeyConfigurationViewModel = new DNP3CAKeyConfigurationViewModel();
            DNP3SecureStatisticsConfigurationViewModel = new DNP3SecureStatisticsConfigurationViewModel();
            DNP3DefaultVariationViewModel = new DNP3DefaultVariationViewModel();
            // Must follow the section constructions above, since UpdateDataObjects calls Load on
            // each section.
            UpdateDataObjects();
        }

        public DNP3ApplicationLayerViewModel Dnp3ApplicationLayerViewModel { get; private set; }

        public DNP3SecureAuthenticationViewModel Dnp3SecureAuthenticationViewModel { get; private set; }

        public DNP3UpdateKeyConfigurationViewModel DNP3UpdateKeyConfigurationViewModel { get; private set; }

        public DNP3CriticalFunctionCodeViewModel DNP3CriticalFunctionCodeViewModel { get; private set; }

        public DNP3CAKeyConfigurationViewModel DNP3CAKeyConfigurationViewModel { get; private set; }

        public DNP3SecureStatisticsConfigurationViewModel DNP3SecureStatisticsConfigurationViewModel { get; private set; }

        public DNP3DefaultVariationViewModel DNP3DefaultVariationViewModel { get; private set; }

        /// <summary>
        /// Reads the DNP3 slave object again (e.g. after undo/redo) and hands it to every section.
        /// </summary>
        public override void UpdateDataObjects()
        {
            var slave = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DNP3Slave, 0xFFFF) as DNP3SlaveObject;
            // A configuration without a slave object gets a new default one added to the device
            // configuration, so the sections never receive null from here.
            if (slave == null)
            {
                slave = new DNP3SlaveObject();
                DeviceInfo.Instance.AddObject(slave);
            }

            // Every section receives the same instance. A section added to the page must also be
            // loaded here, or it keeps its previous object or none.
            Dnp3ApplicationLayerViewModel.Load(slave);
            Dnp3SecureAuthenticationViewModel.Load(slave);
            DNP3UpdateKeyConfigurationViewModel.Load(slave);
            DNP3CriticalFunctionCodeViewModel.Load(slave);
            DNP3CAKeyConfigurationViewModel.Load(slave);
            DNP3SecureStatisticsConfigurationViewModel.Load(slave);
            DNP3DefaultVariationViewModel.Load(slave);
        }
    }
}
