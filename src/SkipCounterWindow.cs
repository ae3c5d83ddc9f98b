/*
 * Two modal windows for expansion I/O, an advanced settings page and a scan cycle chart, each kept
 * as one reusable instance per class. The Instance getter builds a window on first use and
 * replaces one that is not loaded, first unhooking the old window's config subscription. When a
 * window loads it creates its view model and binds it as DataContext. Configuration-change
 * notifications from the base class then reach Update, which refreshes that view model only while
 * the window is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using System.Diagnostics.CodeAnalysis;
using TorvaZa.GarriTia.DeviceConfigurationServiceInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for ExpansionAdvancedSettingsWindow.xaml
    /// </summary>
    public partial class ExpansionAdvancedSettingsWindow : SkipCounterWindowBase
    {
        private ExpansionAdvancedSettingsViewModel vm;
        /// <summary>
        /// Shared per class through the Instance getter; it may still refer to a closed window
        /// until Instance is read again.
        /// </summary>
        private static ExpansionAdvancedSettingsWindow instance = null;
        public ExpansionAdvancedSettingsWindow()
        {
            this.InitializeComponent();
            // Hooks the base's config-change and close handlers plus Loaded, once for each new
            // window.
            SubscribeEvents();
        }

        protected sealed override void SubscribeEvents()
        {
            base.SubscribeEvents();

            Loaded += new RoutedEventHandler(ExpansionAdvancedSettingsWindow_Loaded);
        }
       
        void ExpansionAdvancedSettingsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model exists only after the first Loaded event, so an Update before that
            // does nothing.
            DataContext = vm = new ExpansionAdvancedSettingsViewModel();
        }

        public override void Update()
        {
            // Config changes can arrive before the window is shown or after it closes, and both
            // cases are ignored.
            if(IsLoaded == false) return;
            if(vm != null)
                vm.Update();
        }

        public static ExpansionAdvancedSettingsWindow Instance
        {
            get
            {
                // A window that is not loaded has either not been shown or has been closed; WPF
                // cannot show a closed window again, so a fresh one is built.
                if(instance == null) instance = new ExpansionAdvancedSettingsWindow();
                else if(instance.IsLoaded == false)
                {
                    // Detaches the discarded window from the config event so it no longer receives
                    // updates.
                    instance.UnSubscribeEvents();
                    instance = new ExpansionAdvancedSettingsWindow();
                }
                return instance;
            }
        }
    }
    /// <summary>
    /// Interaction logic for ScanCycleChartWindow.xaml
    /// </summary>
    public partial class ScanCycleChartWindow : SkipCounterWindowBase
    {
        private ExpansionScanCycleChartViewModel vm;
        private static ScanCycleChartWindow instance = null;
        public ScanCycleChartWindow()
        {
            this.InitializeComponent();
            SubscribeEvents();
        }

        protected sealed override void SubscribeEvents()
        {
            base.SubscribeEvents();

            Loaded += new RoutedEventHandler(ScanCycleChartWindow_Loaded);
        }
       
        void ScanCycleChartWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext = vm = new ExpansionScanCycleChartViewModel();
        }

        public override void Update()
        {
            if(IsLoaded == false) return;
            if(vm != null)
                vm.Update();
        }

        public static ScanCycleChartWindow Instance
        {
            get
            {
                if(instance == null) instance = new ScanCycleChartWindow();
                else if(instance.IsLoaded == false)
                {
                    instance.UnSubscribeEvents();
                    instance = new ScanCycleChartWindow();
                }
                return instance;
            }
        }
    }
}
