/*
 * Builds the serial port settings page for tree tags in the serial or plug-in instance category,
 * picking a CIP channel instance from the tag and binding a new SerialPortViewModel to a WPF
 * control. The instance and view model are kept so that ResetControl can reload the same instance
 * and GetViewModel can hand out the page's view model.
 */
using System;

using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public class SerialPortPageCreator : IFeaturePageCreator
    {
		/// <summary>
		/// Shared with ResetControl, which reloads CIP objects for the instance chosen by the last
		/// accepted GetControl call.
		/// </summary>
		private ushort instance;
        private SerialPortViewModel vm;

		public UserControl GetControl(DeviceInfoTreeTag tag)
		{
            // Any other category returns null and leaves the stored instance and view model from
            // the earlier call in place.
            if ((tag.Category != SuperTDBConstants.CAT_Serial) && (tag.Category != SuperTDBConstants.CAT_UPInstance))
            {
                return null;
            }

		    //Serial Port object is always in sub instance 2
		    instance = PPICDConstants.COMMSChannelID_EMBD_SERIAL_1;

            if (tag.Category == SuperTDBConstants.CAT_UPInstance)
            {
                DeviceInfoTreeTagUP tagUP = (DeviceInfoTreeTagUP)tag;
                // A plug-in tag offsets the slot from the first universal slot channel ID, so slot
                // 2 gives COMMSChannelID_UNIV_SLOT_MIN + 2, narrowed to ushort.
                instance = (ushort) (tagUP.Slot + PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN);
            }

	        vm = new SerialPortViewModel(instance);

            // Update to correct instance
	        vm.SetCIPObjects(instance);

            var ctrl = new SerialPortCtrlWpf() { DataContext = vm };
            vm.HookUpViewForCleanUp(ctrl);
            return ctrl;
		}

        public void ResetControl()
        {
            if (vm != null)
            {
                vm.SetCIPObjects(instance);
            }
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            return vm;
        }
    }
}
