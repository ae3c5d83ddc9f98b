namespace RA.CCW.Micro800Validator.Interface.DNP3
{
    /// <summary>
    /// Checks the DNP3 data set prototypes and descriptors of a controller.
    /// </summary>
    public interface IDNP3DataSetValidator
    {
    }
}
