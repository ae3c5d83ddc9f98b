namespace HostExample
{
    using System;
    using System.Windows.Forms;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The host's part of the program: it opens one controller project and shows its device tree and pages.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            DeviceInfo.Instance.SetConfiguration(
                new ControllerObject("Micro850-24QWB", new Revision(21, 11)) { Name = "Controller", Description = string.Empty },
                new CIPObject[0]);
            Application.Run(new HostForm());
        }
    }
}
