namespace RA.CCW.Micro800Validator.Factory
{
    using System;
    using RA.CCW.Micro800Validator.DNP3;

    /// <summary>
    /// Makes the validator of a feature (see <see cref="Micro800FeatureConstants"/>).
    /// </summary>
    public class Micro800ValidatorFactory
    {
        /// <summary>
        /// The validator of the feature <paramref name="featureId"/>, or null when the feature has none.
        /// </summary>
        public object GetValidatorById(Guid featureId)
        {
            if (featureId == Micro800FeatureConstants.DNP3MappingFeatureGuid)
            {
                return new DNP3MappingValidator();
            }

            if (featureId == Micro800FeatureConstants.DNP3DataSetFeatureGuid)
            {
                return new DNP3DataSetValidator();
            }

            return null;
        }
    }
}
