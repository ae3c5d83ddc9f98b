namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// One module on the expansion bus: its catalog number and its skip counter (how many scans are skipped
    /// between two scans of the module; 0 = scanned every time).
    /// </summary>
    [Serializable]
    public class ExpansionIOModule
    {
        public ExpansionIOModule(string catalogNumber)
        {
            CatalogNumber = catalogNumber;
        }

        public string CatalogNumber { get; private set; }

        public int SkipCounter { get; set; }
    }
}
