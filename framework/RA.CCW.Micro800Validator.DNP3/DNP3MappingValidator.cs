namespace RA.CCW.Micro800Validator.DNP3
{
    using RA.CCW.Micro800Validator.Interface.DNP3;

    /// <summary>
    /// The validator of the DNP3 object mapping.
    /// </summary>
    public class DNP3MappingValidator : IDNP3MappingValidator
    {
    }
}
