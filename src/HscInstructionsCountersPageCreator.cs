/*
 * Builds the detail page for a high-speed-counter node in the device tree and keeps its view model
 * for later refreshes. GetControl checks the node category, turns the tag's slot into a one-based
 * number and picks counter zero or one by matching the node's counter name against resource text.
 * It then calls GetViewModel, which reads the slotId and counterId fields just set, so those two
 * assignments must come first. The view model becomes the control's DataContext, is hooked up for
 * cleanup and is stored so ResetControl can reload it.
 */
using RA.CCW.Micro800.Globalization;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using static TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.DeviceInfoSelectedStates;


namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// HSC Counter Details Page creator
    /// </summary>
    public class HscInstructionsCountersPageCreator : IFeaturePageCreator
    {
        /// <summary>
        /// Shared by GetControl and GetViewModel; a direct call to GetViewModel uses whatever the
        /// last GetControl set, or 0 and 0 before any call, which yields a counter-zero view model
        /// for slot 0.
        /// </summary>
        int slotId;
        int counterId;
        CCWViewModelBase currentViewModel;
        /// <summary>
        /// Matched by exact culture, so fr-FR gets 1050 while another French culture such as fr-CA
        /// is not found.
        /// </summary>
        private static readonly Dictionary<CultureInfo, double> MinWidthDictionary = new Dictionary<CultureInfo, double>()
                                                                                {
                                                                                    { CultureInfo.GetCultureInfo("en-US"), 850 },
                                                                                    { CultureInfo.GetCultureInfo("zh-CN"), 800 },
                                                                                    { CultureInfo.GetCultureInfo("de-DE"), 1000 },
                                                                                    { CultureInfo.GetCultureInfo("fr-FR"), 1050 },
                                                                                    { CultureInfo.GetCultureInfo("es-ES"), 1000 },
                                                                                    { CultureInfo.GetCultureInfo("it-IT"), 1000 },
                                                                                    { CultureInfo.GetCultureInfo("pt-BR"), 1000 }
                                                                                };

        #region IFeaturePageCreator Members

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            if (tag.Category.Equals(SuperTDBConstants.CAT_HscInstructionCounters))
            {
                DeviceInfoTreeTagCounters hscInstructionCounters = tag as DeviceInfoTreeTagCounters;
                if (hscInstructionCounters != null)
                {
                    // The tag's slot is zero-based, so SlotId 0 becomes slotId 1 for the view
                    // model.
                    slotId = hscInstructionCounters.SlotId + 1; // slotId starts from 1.
                }

                UserControl userControl = null;
                // If the tag is not a counters tag, or its name matches neither resource text,
                // userControl stays null and the method returns null.
                if (hscInstructionCounters != null && (hscInstructionCounters.CounterName.Equals(PresentationAndUIRes.CounterZeroNodeText)))
                {
                    userControl = new HscInstruntionCounterZero();
                    counterId = 0;
                }
                if (hscInstructionCounters != null && (hscInstructionCounters.CounterName.Equals(PresentationAndUIRes.CounterOneNodeText)))
                {
                    userControl = new HscInstruntionCounterOne();
                    counterId = 1;
                }
                if (userControl != null)
                {
                    // Depends on counterId having just been set by the matching branch above.
                    CCWViewModelBase viewModel = this.GetViewModel(tag.Category);
                    if (viewModel != null)
                    {
                        userControl.DataContext = viewModel;
                        viewModel.HookUpViewForCleanUp(userControl);

                        // A UI culture that is not one of the seven listed keeps the en-US width.
                        double minWidth;
                        userControl.MinWidth = MinWidthDictionary.TryGetValue(CultureInfo.CurrentUICulture, out minWidth) ? minWidth : 850;
                        // Only a page that is actually returned replaces the stored view model; a
                        // null result leaves the previous one for ResetControl.
                        currentViewModel = viewModel;
                        return userControl;
                    }
                }
            }
            return null;
        }

        public void ResetControl()
        {
            // The page shown reads its counter settings again from the replaced configuration.
            if (currentViewModel != null)
            {
                currentViewModel.UpdateDataObjects();
            }
        }

        #endregion

  

        #region Public Methods
        public DeviceConfigurationPresenterInterface.CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            if (featurePageCategory.Equals(SuperTDBConstants.CAT_HscInstructionCounters))
            {
                // Any counterId other than 0 or 1 falls through to null.
                if (counterId == 1)
                {
                    return new DeviceConfigurationPresenterInterface.ViewModel.HscInstructionCounterOneViewModel(slotId);
                }
                else if (counterId == 0)
                {
                    return new DeviceConfigurationPresenterInterface.ViewModel.HscInstructionCounterZeroViewModel(slotId);
                }
            }
            return null;
        }

        #endregion

    }
}
