namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.Properties
{
    using System.Drawing;

    /// <summary>
    /// The images of the WinForms pages.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// A small (16 x 16) information icon.
        /// </summary>
        internal static Bitmap SmallInfo
        {
            get
            {
                using (var icon = new Icon(SystemIcons.Information, 16, 16))
                {
                    return icon.ToBitmap();
                }
            }
        }
    }
}
