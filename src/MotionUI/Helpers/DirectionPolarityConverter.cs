namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI.Helpers
{
    #region Using Directives

    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.Helpers;

    #endregion

    /// <summary>
    /// Converter class to convert the Direction Polarity enum to string.
    /// </summary>
    public class DirectionPolarityConverter : CCWEnumListConverter<DirectionPolarity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectionPolarityConverter"/> class.
        /// </summary>
        public DirectionPolarityConverter()
        {
        }
    }
}
