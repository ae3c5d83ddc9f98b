namespace RA.CCW.Micro800Validator.Interface.DNP3
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// Checks the DNP3 data set prototypes and descriptors of a controller.
    /// </summary>
    public interface IDNP3DataSetValidator
    {
        /// <summary>
        /// True when <paramref name="name"/> may name a prototype or descriptor whose siblings are named
        /// <paramref name="otherNames"/>; otherwise <paramref name="message"/> says why not.
        /// </summary>
        bool IsValidName(string name, IEnumerable<string> otherNames, out string message);

        /// <summary>
        /// True when an element with <paramref name="code"/> may join the elements with <paramref name="present"/>
        /// codes of a prototype (<paramref name="prototype"/>) or a descriptor.
        /// </summary>
        bool CanAddElement(DescriptorCodeEnum code, IEnumerable<DescriptorCodeEnum> present, bool prototype, out string message);
    }
}
