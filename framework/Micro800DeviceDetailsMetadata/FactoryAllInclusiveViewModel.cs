namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    using System.Windows.Forms;

    /// <summary>
    /// Messages about the compatibility of a project with the products it is exchanged with.
    /// </summary>
    public static class FactoryAllInclusiveViewModel
    {
        /// <summary>
        /// Shows that the project cannot be made compatible as asked.
        /// </summary>
        public static void LaunchIncompatbilityError(string header, string message)
        {
            MessageBox.Show(message, header, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
