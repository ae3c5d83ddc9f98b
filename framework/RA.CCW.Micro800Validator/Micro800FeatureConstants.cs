namespace RA.CCW.Micro800Validator
{
    using System;

    /// <summary>
    /// The ids of the features that have a validator.
    /// </summary>
    public static class Micro800FeatureConstants
    {
        public static readonly Guid DNP3MappingFeatureGuid = new Guid("6b3f0c1d-5a2e-4f7b-9c8d-1e2f3a4b5c61");

        public static readonly Guid DNP3DataSetFeatureGuid = new Guid("9d4e2f3a-6b1c-4d8e-a7f9-2b3c4d5e6f72");
    }
}
