namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    /// <summary>
    /// The locale ids (LCID) of the languages the pages are translated to.
    /// </summary>
    public enum LanguageCodeId
    {
        EN_US = 1033,
        ZH_CN = 2052,
        DE_DE = 1031,
        ES_ES = 3082,
        FR_FR = 1036,
        IT_IT = 1040,
    }
}
