namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    /// <summary>
    /// Reads and writes the DNP3 object mapping as XML files (import and export of the mapping page).
    /// </summary>
    public class DNP3MappingXmlAccessor
    {
    }
}
