/*
 * Builds the WPF page for a DNP3 data set descriptor tree node and hands back its view model. For
 * a child node it finds the descriptor row with the tag's ID and builds a detail view model from
 * that row, a validator from the factory, the global dialog service, the resource set, the
 * variable selector manager and the prototype table. For the root node it builds a root view model
 * over the whole descriptor map. GetControl records which kind it built, so GetViewModel and
 * ResetControl reflect the latest GetControl call; fields are never cleared, so an earlier model
 * of the other kind stays alive.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet
{
    using System.Linq;
    using RA.CCW.Micro800Validator.Factory;
    using RA.CCW.Micro800Validator;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;
    using System.Windows.Controls;
    using RA.CCW.CCWShellUtilities;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Microsoft.VisualStudio.Shell;

    /// <summary>
    /// Driver to Open DataSetDescriptor page and sends ViewModel to the DataSetDescriptor UserControl
    /// </summary>
    public class DNP3DataSetDescriptorPageCreator : IFeaturePageCreator
    {
        /// <summary>
        /// view model
        /// </summary>
        private DNP3DataSetDescriptorViewModel viewModel;

        /// <summary>
        /// root view model
        /// </summary>
        private DNP3DataSetDescriptorRootViewModel rootViewModel;

        /// <summary>
        /// flag to store is root node or not 
        /// </summary>
        private bool isRootNode;

        /// <summary>
        /// Return created FeatureSheet Control
        /// </summary>
        /// <param name="tag">Pass Tag object</param>
        /// <returns>User Control</returns>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            DeviceInfoTreeTagDataSet dataSetTag = tag as DeviceInfoTreeTagDataSet;
            // Tags of another type or category yield null, so the caller must handle a missing
            // page.
            if (dataSetTag == null || dataSetTag.Category != SuperTDBConstants.CAT_DNP3DataSetDescriptor)
            {
                return null;
            }

            // Stored before branching so that a later GetViewModel returns the model matching the
            // page just built.
            this.isRootNode = dataSetTag.IsRootNode;
            // The descriptor map is needed by both branches: the child page takes one row of it,
            // the root page the whole map.
            var infoMap = (DataSetDescriptorMapObject)Micro800DeviceDetailsDataModel.DeviceInfo.Instance
                .FindObject(SuperTDBConstants.GUID_DataSetDescriptorMap, 0xFFFF);

            if (!this.isRootNode)
            {
                // Single throws if no row, or more than one row, carries the tag's ID.
                var descriptorItem = infoMap.DescriptorTable.Single(item => item.Index == dataSetTag.ID);

                // The as cast gives null if the service is missing or of another type, and that
                // null is passed on unchanged.
                var varSelMgr = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(IWbVariableSelectorManagerEx))
                    as IWbVariableSelectorManagerEx;

                var prototypeList = ((DataSetPrototypeMapObject)Micro800DeviceDetailsDataModel.DeviceInfo.Instance
                    .FindObject(SuperTDBConstants.GUID_DataSetPrototypeMap, 0xFFFF)).PrototypeTable;

                var contex = new DNP3DataSetDescriptorViewModel.ViewModelContext(
                                                        descriptorItem,
                                                        (IDNP3DataSetValidator)new Micro800ValidatorFactory().GetValidatorById(Micro800FeatureConstants.DNP3DataSetFeatureGuid),
                                                        (IDialogService)Package.GetGlobalService(typeof(SDialogService)),
                                                        Micro800Utility.GetMicro800Resource(),
                                                        varSelMgr,
                                                        prototypeList);

                this.viewModel = new DNP3DataSetDescriptorViewModel(contex);
                var uc = new DNP3DataSetDescriptorControl { DataContext = this.viewModel };
                this.viewModel.HookUpViewForCleanUp(uc);
                return uc;
            }

            this.rootViewModel = new DNP3DataSetDescriptorRootViewModel(infoMap);
            var ucRoot = new DNP3DataSetDescriptorRoot { DataContext = this.rootViewModel };
            this.rootViewModel.HookUpViewForCleanUp(ucRoot);
            return ucRoot;
        }

        /// <summary>
        /// Reset current FeatureSheet Control
        /// </summary>
        public void ResetControl()
        {
            // Both are null-checked, so this does nothing before the first GetControl; if pages of
            // both kinds were built, both models are refreshed.
            rootViewModel?.UpdateDataObjects();
            viewModel?.UpdateDataObjects();
        }

        /// <summary>
        /// Get ViewModel
        /// </summary>
        /// <param name="featurePageCategory">feature page category</param>
        /// <returns>return CCWViewModelBase</returns>
        public CCWViewModelBase GetViewModel(System.Guid featurePageCategory)
        {
            // Before any GetControl call the flag is false and the detail model null, so null is
            // returned.
            if (this.isRootNode)
            {
                return this.rootViewModel;
            }

            return this.viewModel;
        }
    }
}
