/*
 * Builds everything the controller pages expect from the IDE, then runs the host form. Main
 * registers services on the shared bridge manager and fills static utility lists and the bridge's
 * resource with program, global and variable names. It hands DeviceInfo one controller and its CIP
 * objects, routes project open and save through DeviceInfo, and saves the project once to a
 * temporary file. Only then is the WPF application created, with the host form as owner of its
 * main window, and the WinForms loop started. The bridge manager and DeviceInfo.Instance are
 * process-wide singletons that the pages read later.
 */
namespace HostExample
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800.Motion;
    using RA.CCW.Micro800Controller;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The host's part of the program: it opens one controller project and shows its device tree and pages.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WinForms, WPF and the OLE service provider set up below all need the UI thread to be in
        /// a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Must come before any control is created, or the host's controls keep the classic
            // look.
            Application.EnableVisualStyles();
            RegisterServices();
            Micro800Utility.SetEmbeddedIOPorts(new ushort[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new ushort[] { 0, 1, 2, 3, 4, 5 });
            Micro800Utility.Programs[1] = "Prog1";
            Micro800Utility.GlobalVariables.Add("Counter");
            // The resource is named Controller, like the controller object given to DeviceInfo
            // below. Its Counter variable matches the global variable added just above, and its
            // five variables carry one each of DINT, BOOL, INT, REAL and WORD.
            CCWSingleton.Instance.GetCCWBridgeManager().SetValue(CCWBridgeManagerConstants.Resource, new AcfResource(
                "Controller",
                new AcfVariable("Counter", AcfStandardDataType.DINT),
                new AcfVariable("Running", AcfStandardDataType.BOOL),
                new AcfVariable("Setpoint", AcfStandardDataType.INT),
                new AcfVariable("Speed", AcfStandardDataType.REAL),
                new AcfVariable("Status", AcfStandardDataType.WORD)));

            var cipMotion = new CIPMotion(new MotionTDB(3));
            // Axis logical ids 1 and 2 and the names Axis1 and FBAxis1 are distinct across the two
            // motion objects. AxisNameRules checks names in both and ignores case, so a later axis
            // named axis1 would be reported as taken.
            cipMotion.ConfiguredAxis.Add(new CIPMotion.Axis(1, "Axis1") { Pto = new CIPMotion.PtoChannel(1) });
            var prototypes = new DataSetPrototypeMapObject();
            prototypes.PrototypeTable.Add(new DataSetPrototypeItem(1) { Name = "Prototype1" });
            var descriptors = new DataSetDescriptorMapObject();
            descriptors.DescriptorTable.Add(new DataSetDescriptorItem(1) { Name = "Descriptor1" });
            var cipFBMotion = new CIPFBMotion();
            cipFBMotion.Axes.Add(new FBAxis(2, "FBAxis1") { AssociateModule = 2 });
            DeviceInfo.Instance.SetConfiguration(
                new ControllerObject("Micro850-24QWB", new Revision(21, 11)) { Name = "Controller", Description = string.Empty },
                new CIPObject[]
                {
                    cipMotion,
                    cipFBMotion,
                    prototypes,
                    descriptors,
                    new UPModuleObject(0, (ushort)PhysicalModuleID.UP_DC_INPUT_TC_4PT),
                    new UPModuleObject(1, (ushort)PhysicalModuleID.UP_HSC) { HscMode = eMotionHscMode.HighSpeedCounter },
                    new UPModuleObject(2, (ushort)PhysicalModuleID.SER_2PORT),
                });
            // Import and export then save and open through the same DeviceInfo instance that holds
            // the configuration set above.
            ImportExportManager.SaveProject = DeviceInfo.Instance.Save;
            ImportExportManager.OpenProject = DeviceInfo.Instance.Open;
            ImportExportManager.ProjectFilePath = Path.Combine(Path.GetTempPath(), "Controller.m8proj");
            // Writes the file once at start, so the path set above already names an existing
            // project.
            DeviceInfo.Instance.Save(ImportExportManager.ProjectFilePath);
            var hostForm = new HostForm();
            CreateWpfApplication(hostForm);
            Application.Run(hostForm);
        }

        /// <summary>
        /// The WPF application object that the IDE has, before any page opens: the pages reach its dispatcher and its
        /// main window. Closing a WPF window does not end the program. The main window stands for the host's window
        /// (owned by it, never shown), so that the pages' dialogs can take it as their owner.
        /// </summary>
        private static void CreateWpfApplication(IWin32Window hostWindow)
        {
            var application = new System.Windows.Application { ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown };
            application.MainWindow = new System.Windows.Window();
            // Reading Handle creates the host form's window if it does not exist yet. EnsureHandle
            // then creates the WPF window's handle without showing it, so the owner link exists
            // from the start.
            new System.Windows.Interop.WindowInteropHelper(application.MainWindow) { Owner = hostWindow.Handle }.EnsureHandle();
        }

        /// <summary>
        /// The IDE services that the pages ask the message bridge for.
        /// </summary>
        private static void RegisterServices()
        {
            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            bridge.SetValue(CCWBridgeManagerConstants.ControllerPassword, new ControllerPasswordProvider());
            var dialogService = new DialogService();
            // One dialog service instance is stored under two type-name keys, so either lookup
            // returns the same object; the variable selector below is stored the same way.
            bridge.SetValue(typeof(SDialogService).FullName, dialogService);
            bridge.SetValue(typeof(IDialogService).FullName, dialogService);
            var variableSelector = new VariableSelector();
            bridge.SetValue(typeof(IWbVariableSelectorManager).FullName, variableSelector);
            bridge.SetValue(typeof(IWbVariableSelectorManagerEx).FullName, variableSelector);
            bridge.SetValue(typeof(SVsUIShell).FullName, new UIShell());
            // Wraps the bridge's service provider in the Visual Studio Shell ServiceProvider, so
            // lookups through it reach the entries set on the bridge above.
            ServiceProvider.CreateFromSetSite(new BridgeServiceProvider.OleServiceProvider(bridge.ServiceProvider));
        }
    }
}
