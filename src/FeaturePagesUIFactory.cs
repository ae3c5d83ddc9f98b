/*
 * Maps tree-node category GUIDs to feature page creators and turns the WPF page a creator builds
 * into a WinForms control sized for scrolling. The static constructor fills the map once and
 * creates the single instance, which also subscribes to the device's configuration-refresh event.
 * GetUserControl looks up the creator for a tag's category, wraps its WPF control in a new
 * container and keeps that container in shared static state for GetContainer. GetViewModel uses
 * the same map, NavigateTo forwards a category and optional slot to subscribers of a static event,
 * and each configuration refresh resets every distinct creator.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DeviceConfigurationPresenterInterface;
    using Micro800DeviceDetailsDataModel;
    using Micro800DeviceDetailsFeaturePages.DNP3UI;
    using Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet;
    using Micro800DeviceDetailsFeaturePages.DatalogUI;
    using Micro800DeviceDetailsFeaturePages.EmbeddedIOUI;
    using Micro800DeviceDetailsFeaturePages.ExpansionIOUI;
    using Micro800DeviceDetailsFeaturePages.GeneralUI;
    using Micro800DeviceDetailsFeaturePages.LCDModuleUI;
    using Micro800DeviceDetailsFeaturePages.ModBusUI;
    using Micro800DeviceDetailsFeaturePages.MotionUI;
    using Micro800DeviceDetailsFeaturePages.RealTimeClockUI;
    using Micro800DeviceDetailsFeaturePages.RecipeUI;
    using Micro800DeviceDetailsFeaturePages.RemoteLCDUI;
    using Micro800DeviceDetailsFeaturePages.SDCardUI;
    using Micro800DeviceDetailsFeaturePages.StartupUI;
    using Micro800DeviceDetailsFeaturePages.USBPortUI;
    using Micro800DeviceDetailsMetadata;
    using RA.CCW.Logger;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UPModuleUI;

    #endregion Using Directives

    /// <summary>
    /// Feature page manager
    /// </summary>
    public class FeaturePagesUIFactory
    {
        #region Private Variables

        /// <summary>
        /// container
        /// </summary>
        private static WPFControlContainer container;

        /// <summary>
        /// categories to creators map
        /// </summary>
        private static Dictionary<Guid, IFeaturePageCreator> pageCreators;

        /// <summary>
        /// local logger object
        /// </summary>
        private static CCWLogger logger;

        #endregion Private Variables

        #region public variables

        /// <summary>
        /// Assigned once by the static constructor; the private setter keeps other code from
        /// replacing it.
        /// </summary>
        public static FeaturePagesUIFactory Instance { get; private set; }

        /// <summary>
        /// The slot is nullable because NavigateTo passes null when the caller gives no slot.
        /// </summary>
        public delegate void InvokeSpecificView(Guid guid, ushort? slot);

        #endregion public variables

        #region Events

        /// <summary>
        /// Feature Page UI Factory change detection
        /// </summary>
        public static event InvokeSpecificView EvtInvokeSpecificView;

        #endregion Events

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static CCWLogger Logger
        {
            get
            {
                // Created on first use and reused afterwards; GetCurrentMethod inside this getter
                // has FeaturePagesUIFactory as its declaring type, so the logger is named for this
                // class.
                if (logger == null)
                {
                    logger = CCWLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                }

                return logger;
            }
        }

        #region Constructor

        /// <summary>
        /// Feature UI Manager constructor
        /// </summary>
        static FeaturePagesUIFactory()
        {
            // The map must exist before the instance is built, because the private constructor
            // fills it through InitPageCreators; in the reverse order Add would hit a null
            // dictionary.
            pageCreators = new Dictionary<Guid, IFeaturePageCreator>();
            Instance = new FeaturePagesUIFactory();
        }

        private FeaturePagesUIFactory()
        {
            // Removing the handler before adding it means this pair leaves at most one copy of
            // ResetConfigurationObjects attached, so one refresh does not reset the creators
            // twice.
            DeviceInfo.Instance.ConfigurationRefreshed -= new EventHandler(ResetConfigurationObjects);
            DeviceInfo.Instance.ConfigurationRefreshed += new EventHandler(ResetConfigurationObjects);
            InitPageCreators();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Initialize the map of categories and category feature page creator 
        /// </summary>
        private static void InitPageCreators()
        {
            // One MotionPageCreator instance serves seven categories, so any state it holds is
            // shared across them; Add throws if two constants share a GUID, which would fail the
            // type's initialization.
            IFeaturePageCreator motionCreator = new MotionPageCreator();
            pageCreators.Add(SuperTDBConstants.CAT_Motion, motionCreator);
            pageCreators.Add(SuperTDBConstants.CAT_Axis, motionCreator);
            pageCreators.Add(SuperTDBConstants.CAT_MotionAxisGeneral, motionCreator);
            pageCreators.Add(SuperTDBConstants.CAT_MotionAxisMotorLoad, motionCreator);
            pageCreators.Add(SuperTDBConstants.CAT_MotionAxisLimits, motionCreator);
            pageCreators.Add(SuperTDBConstants.CAT_MotionAxisDynamics, motionCreator);
            pageCreators.Add(SuperTDBConstants.CAT_MotionAxisHoming, motionCreator);
            pageCreators.Add(SuperTDBConstants.CAT_Memory, new MemoryPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_Serial, new SerialPortPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_UPInstance, new UPCommonCreator());
            pageCreators.Add(SuperTDBConstants.CAT_EmbeddedIO, new EmbeddedIOPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_Interrupts, new UserInterruptControlCreator());
            pageCreators.Add(SuperTDBConstants.CAT_RemoteLCD, new RemoteLCDPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_SDCard, new SDCardPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_Datalog, new DatalogPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_Recipe, new RecipePageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_LCDModule, new LCDModulePageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_General, new GeneralPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_USB, new USBPortPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_Startup, new StartupControlPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_RTC, new RealTimeClockPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_AddressMapping, new ModBusPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_Ethernet, new EthernetControlCreator());
            pageCreators.Add(SuperTDBConstants.CAT_UPGeneral, new UPGeneralControlCreator());
            // As with motion, one FBAxisPageCreator instance is shared by the four FB axis
            // categories.
            IFeaturePageCreator axisCreator = new FBAxisPageCreator();
            pageCreators.Add(SuperTDBConstants.CAT_FBAxis, axisCreator);
            pageCreators.Add(SuperTDBConstants.CAT_FBMotionAxisGeneral, axisCreator);
            pageCreators.Add(SuperTDBConstants.CAT_FBMotionAxisMotorLoad, axisCreator);
            pageCreators.Add(SuperTDBConstants.CAT_FBMotionAxisLimits, axisCreator);
            pageCreators.Add(SuperTDBConstants.CAT_UP, new UPRootControlCreator());
            pageCreators.Add(SuperTDBConstants.CAT_ExpansionIO, new ExpansionIORootControlCreator());
            pageCreators.Add(SuperTDBConstants.CAT_HscInstructionCounters, new HscInstructionsCountersPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_DNP3_Slave, new DNP3SlavePageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_DNP3ObjectMapping, new DNP3ObjectMappingPageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_DNP3DataSetPrototype, new DNP3DataSetPrototypePageCreator());
            pageCreators.Add(SuperTDBConstants.CAT_DNP3DataSetDescriptor, new DNP3DataSetDescriptorPageCreator());
        }

        /// <summary>
        /// Get User Control for the selected device
        /// </summary>
        /// <param name="tag">selected device tree tag</param>
        /// <returns></returns>
        public static UserControl GetUserControl(DeviceInfoTreeTag tag)
        {
            // control
            IFeaturePageCreator pageCreator = null;
            Guid catId = tag.Category;

            // A category with no registered creator is logged and yields null, so callers must
            // handle a null control.
            if (pageCreators.ContainsKey(catId))
            {
                // invoke selected feature's page creator
                pageCreator = pageCreators[catId];
            }
            else
            {
                // Couldn't find the feature page category user control; log an error and return null;
                Logger.ErrorFormat("Unknown Feature Page Category: {0}", catId.ToString());
                return null;
            }

            // The creator returns a WPF control; null means it built no page for this tag, which
            // is logged and also returns null.
            System.Windows.Controls.UserControl control = pageCreator.GetControl(tag);
            if (control == null)
            {
                // Couldn't find the feature page category user control; log an error and return null;
                Logger.ErrorFormat("Failure while getting user control: {0}", catId.ToString());
                return null;
            }

            // wrap
            container = new WPFControlContainer();
            // Each successful call replaces the static container, so GetContainer reaches only the
            // page built most recently; the container is named after the WPF control's type.
            container.Name = control.GetType().Name;
            container.AddControl(control);

            // minsize ( scaled size)
            double minWidth = control.MinWidth * container.ContainerScaleFactor.Width;
            double minHeight = control.MinHeight * container.ContainerScaleFactor.Height;
            // The WPF minimum size is scaled to the container and truncated to whole pixels, so
            // scrolling starts once the host is smaller than the scaled page; for example MinWidth
            // 400 with a width factor of 1.25 gives 500, while an unset MinWidth of 0 gives 0.
            container.AutoScrollMinSize = new Size((int)minWidth, (int)minHeight);
            // The tree tag travels with the returned control, so whoever holds the container can
            // tell which node it shows.
            container.Tag = tag;
            return container;
        }

        /// <summary>
        /// Returns the view model of the feature page for the given category.
        /// </summary>		
        /// <param name="category">category id</param>
        /// <returns>view model of the category, or null if the category is unknown</returns>		
        public CCWViewModelBase GetViewModel(Guid category)
        {
            CCWViewModelBase vm;
            // The category is passed on to the creator because one creator can be registered under
            // several categories and must know which one is asked for.
            if (pageCreators.ContainsKey(category))
            {
                // invoke selected feature's page creator
                vm = pageCreators[category].GetViewModel(category);
            }
            else
            {
                // Couldn't find the feature page category; log an error and return null;
                Logger.ErrorFormat("Unknown Feature Page Category: {0}", category.ToString());
                return null;
            }

            return vm;
        }

        public void NavigateTo(Guid guid, ushort? slot = null)
        {
            // The event is invoked directly with no null check, so at least one handler must be
            // subscribed before NavigateTo is called.
            EvtInvokeSpecificView(guid, slot);
        }

        /// <summary>
        /// Get WPF Container
        /// </summary>		
        /// <returns>container hosting the last created feature page</returns>		
        public static UserControl GetContainer()
        {
            // Null until GetUserControl first succeeds; a failed call leaves the previous
            // container in place.
            return container;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Resets all the configuration objects to its previous state when Undo/Redo occurs
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private static void ResetConfigurationObjects(object sender, EventArgs e)
        {
            // Distinct keeps shared creators from running more than once; without it the motion
            // creator would reset seven times and the FB axis creator four times.
            foreach (IFeaturePageCreator p in pageCreators.Values.Distinct())
            {
                // Runs for each creator in the map, not just those whose pages have been built.
                p.ResetControl();
            }
        }

        #endregion Private Methods
    }
}
