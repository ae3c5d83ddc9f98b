/*
 * Checks the shared services the page tests lean on: Project.Load replacing the configuration,
 * SuperTDB answering for the loaded controller's family, and lookup of the presentation resource
 * strings.
 */
namespace Micro800Tests
{
    using System;
    using System.Globalization;
    using RA.CCW.Micro800.Globalization;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Sharing the DeviceInfo collection with the page tests means xUnit never runs these tests in
    /// parallel with them over the same singletons.
    /// </summary>
    [Collection("DeviceInfo")]
    public class FrameworkTests
    {
        [Fact]
        public void ReplacingTheConfigurationRaisesConfigurationRefreshed()
        {
            int raised = 0;
            EventHandler handler = (sender, e) => raised++;
            DeviceInfo.Instance.ConfigurationRefreshed += handler;
            try
            {
                // One load must raise ConfigurationRefreshed exactly once. The handler is removed
                // in finally so it cannot count later loads.
                Project.Load("Micro850-24QWB");
            }
            finally
            {
                DeviceInfo.Instance.ConfigurationRefreshed -= handler;
            }

            Assert.Equal(1, raised);
            Assert.Equal("Micro850-24QWB", DeviceInfo.Instance.Controller.CatalogID);
        }

        [Fact]
        public void SuperTDBAnswersForTheFamilyOfTheController()
        {
            Project.Load("Micro810-12QWB");
            Assert.True(SuperTDB.Instance.IsMicro810);
            Assert.False(SuperTDB.Instance.IsMotionSupported);

            // The flags follow whichever project was loaded last, so loading a Micro870 reverses
            // both answers given for the Micro810.
            Project.Load("Micro870-24QBB");
            Assert.False(SuperTDB.Instance.IsMicro810);
            Assert.True(SuperTDB.Instance.IsMotionSupported);
            Assert.True(SuperTDB.Instance.IsLargeModelController(DeviceInfo.Instance.Controller.CatalogID));
        }

        [Fact]
        public void ResourceStringsAreFound()
        {
            Assert.Equal("Not available", PresentationAndUIRes.NotAvailableContent);
            Assert.Equal("Network Diagnostics", PresentationAndUIRes.ResourceManager.GetString("ConnectionConfigNetworkDiagnoseCaption", CultureInfo.InvariantCulture));
        }
    }
}
