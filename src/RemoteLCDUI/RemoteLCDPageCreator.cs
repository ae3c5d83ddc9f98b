/*
 * Builds the remote LCD page only for the remote LCD category. It binds a new RemoteLCDViewModel
 * after loading its data and ties the view model's cleanup to the view. The minimum height given
 * to the page depends on whether the controller's firmware major revision reaches
 * PPICDConstants.R8_MAJORVERSION. ResetControl and GetViewModel work on the view model of the last
 * page built.
 */
using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RemoteLCD;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RemoteLCDUI
{
    /// <summary>
    /// Creates the remote LCD page; projects for firmware R8 or later get its taller layout.
    /// </summary>
    public class RemoteLCDPageCreator : IFeaturePageCreator
    {
        private RemoteLCDViewModel remoteLCDViewModel;

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Other categories get null, and the view model from an earlier page stays stored.
            if (tag.Category != SuperTDBConstants.CAT_RemoteLCD)
            {
                return null;
            }

            remoteLCDViewModel = new RemoteLCDViewModel();
            remoteLCDViewModel.UpdateDataObjects();
            var view = new RemoteLCDControl { DataContext = remoteLCDViewModel };
            remoteLCDViewModel.HookUpViewForCleanUp(view);
            view.SetMinHeight(IsProjectVersionR8());
            return view;
        }

        public void ResetControl()
        {
            if (remoteLCDViewModel != null)
            {
                remoteLCDViewModel.UpdateDataObjects();
            }
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            return remoteLCDViewModel;
        }

        private static bool IsProjectVersionR8()
        {
            ControllerObject controller = DeviceInfo.Instance.Controller;
            // A missing controller or missing revision counts as below R8, so SetMinHeight
            // receives false.
            return controller != null && controller.FWOSRevision != null && controller.FWOSRevision.MajorRev >= PPICDConstants.R8_MAJORVERSION;
        }
    }
}
