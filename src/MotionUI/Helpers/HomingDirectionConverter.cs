namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI.Helpers
{
    #region Using Directives

    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.Helpers;

    #endregion

    /// <summary>
    /// Converter class to convert the Homing Direction enum to string.
    /// </summary>
    public class HomingDirectionConverter : CCWEnumListConverter<HomeDirectionMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HomingDirectionConverter"/> class.
        /// </summary>
        public HomingDirectionConverter()
        {
        }
    }
}
