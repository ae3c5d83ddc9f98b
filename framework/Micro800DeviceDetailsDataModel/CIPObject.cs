namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// One object of the controller configuration: its class (a Guid of SuperTDBConstants) and its instance.
    /// </summary>
    [Serializable]
    public class CIPObject
    {
        public CIPObject(Guid classGuid, ushort instance)
        {
            ClassGuid = classGuid;
            Instance = instance;
        }

        public Guid ClassGuid { get; private set; }

        public ushort Instance { get; private set; }

        public Guid GetGuid()
        {
            return ClassGuid;
        }
    }
}
