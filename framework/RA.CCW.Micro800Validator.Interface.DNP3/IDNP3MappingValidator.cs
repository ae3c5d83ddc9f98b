namespace RA.CCW.Micro800Validator.Interface.DNP3
{
    /// <summary>
    /// Checks the DNP3 object mapping of a controller.
    /// </summary>
    public interface IDNP3MappingValidator
    {
    }
}
