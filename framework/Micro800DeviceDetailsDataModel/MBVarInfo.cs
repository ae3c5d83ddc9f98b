namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// How much of a Modbus table a mapped variable takes: one unit per coil or per 16-bit register.
    /// </summary>
    [Serializable]
    public class MBVarInfo
    {
        public MBVarInfo(int size)
        {
            Size = size;
        }

        /// <summary>
        /// The number of coils (BOOL) or registers the variable takes.
        /// </summary>
        public int Size { get; private set; }
    }
}
