/*
 * Builds the editor page for a DNP3 data set prototype tree node and keeps its view model for
 * later use. GetControl takes the prototype map object from DeviceInfo and, based on the tag's
 * root flag, either opens one prototype item in an editor or shows the whole map in a root view.
 * The view model it creates is stored in a field, so ResetControl and GetViewModel act on whatever
 * the latest GetControl call set up.
 */
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWSingletons;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using RA.CCW.CCWShellUtilities;
using RA.CCW.Micro800Validator;
using RA.CCW.Micro800Validator.Factory;
using RA.CCW.Micro800Validator.Interface.DNP3;
using RA.CCW.UI.Framework.DialogServices;
using RA.CCW.UI.Framework.VariableSelectors;
using System;
using System.Linq;
using Microsoft.VisualStudio.Shell;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework;
using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    public class DNP3DataSetPrototypePageCreator : IFeaturePageCreator
    {
        private DNP3DataSetPrototypeEditorViewModel viewModel;
        private DNP3DataSetPrototypeRootViewModel rootViewModel;
        /// <summary>
        /// Set by each GetControl call and read by GetViewModel to choose which stored view model
        /// to return.
        /// </summary>
        private Boolean isRootNode;

        #region IFeaturePageCreator Members

        public UserControl GetControl(DeviceConfigurationPresenterInterface.DeviceInfoTreeTag tag)
        {
            DeviceInfoTreeTagDataSet dataSetTag = tag as DeviceInfoTreeTagDataSet;

            // Tags of any other type or category get no page, and none of the fields change.
            if (dataSetTag == null || dataSetTag.Category != SuperTDBConstants.CAT_DNP3DataSetPrototype)
            {
                return null;
            }

            this.isRootNode = dataSetTag.IsRootNode;

            DataSetPrototypeMapObject prototypeMapObject = (DataSetPrototypeMapObject)DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DataSetPrototypeMap, 65535);

            if (!isRootNode)
            {
                // Single throws if no prototype, or more than one, has an Index equal to the tag's
                // ID.
                DataSetPrototypeItem dataSetItem = prototypeMapObject.PrototypeTable.Single(item => item.Index == dataSetTag.ID);

                // The as-cast gives null if the service isn't this interface, and that null is
                // passed into the context.
                IWbVariableSelectorManagerEx variableSelectorManager = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(IWbVariableSelectorManagerEx)) as IWbVariableSelectorManagerEx;

                DNP3DataSetEditorViewModelBase<IDataSetPrototypeItem, IDataSetPrototypeElementItem>.EditorViewModelContext context = new DNP3DataSetEditorViewModelBase<IDataSetPrototypeItem, IDataSetPrototypeElementItem>.EditorViewModelContext(
                    dataSetItem,
                    (IDNP3DataSetValidator)new Micro800ValidatorFactory().GetValidatorById(Micro800FeatureConstants.DNP3DataSetFeatureGuid),
                    (IDialogService)Package.GetGlobalService(typeof(SDialogService)),
                    Micro800Utility.GetMicro800Resource(),
                    variableSelectorManager);

                viewModel = new DNP3DataSetPrototypeEditorViewModel(context);

                DNP3DataSetPrototypeEditor view = new DNP3DataSetPrototypeEditor() { DataContext = viewModel };
                this.viewModel.HookUpViewForCleanUp(view);
                return view;
            }
            else
            {
                this.rootViewModel = new DNP3DataSetPrototypeRootViewModel(prototypeMapObject);

                DNP3DataSetPrototypeRoot view = new DNP3DataSetPrototypeRoot() { DataContext = rootViewModel };
                this.rootViewModel.HookUpViewForCleanUp(view);
                return view;
            }
        }

        public void ResetControl()
        {
            // Neither field is ever cleared, so after both kinds of node have been shown, both
            // view models refresh here.
            rootViewModel?.UpdateDataObjects();
            viewModel?.UpdateDataObjects();
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            // featurePageCategory is not used. Before any GetControl call this returns null,
            // because isRootNode is false and viewModel is unset.
            if (isRootNode)
            {
                return rootViewModel;
            }

            return viewModel;
        }

        #endregion
    }
}
