namespace Micro800Tests
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Puts a controller project of the given catalog into DeviceInfo, as the host does when a project opens.
    /// </summary>
    internal static class Project
    {
        public static void Load(string catalogID, params CIPObject[] objects)
        {
            DeviceInfo.Instance.SetConfiguration(new ControllerObject(catalogID, new Revision(21, 11)), objects);
        }
    }
}
