namespace RA.CCW.Micro800Validator.Interface.DNP3
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// Checks the DNP3 object mapping of a controller.
    /// </summary>
    public interface IDNP3MappingValidator
    {
        /// <summary>
        /// True when <paramref name="item"/> may join <paramref name="existing"/>; otherwise
        /// <paramref name="message"/> says why not.
        /// </summary>
        bool CanMap(DNP3MappingItem item, IEnumerable<DNP3MappingItem> existing, out string message);
    }
}
