namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3
{
    /// <summary>
    /// The descriptor codes of the elements of a DNP3 data set descriptor (IEEE 1815, object group 86).
    /// </summary>
    public enum DescriptorCodeEnum
    {
        ID = 1,
        UUID = 2,
        NSPC = 3,
        NAME = 4,
        DAEL = 5,
        PTYP = 6,
        CTLV = 7,
        CTLS = 8
    }
}
