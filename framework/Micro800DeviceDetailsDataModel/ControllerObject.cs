/*
 * Holds a major.minor firmware revision and the project's controller, which pairs a catalog id
 * with the firmware revision it is configured for. The family checks are answered by the start of
 * the catalog id alone.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// A firmware revision, major.minor.
    /// </summary>
    [Serializable]
    public class Revision
    {
        public Revision(int majorRev, int minorRev)
        {
            MajorRev = majorRev;
            MinorRev = minorRev;
        }

        public int MajorRev { get; private set; }

        public int MinorRev { get; private set; }

        public override string ToString()
        {
            // The minor part is padded to three digits, so Revision(2, 5) prints as "2.005" and
            // Revision(12, 40) as "12.040".
            return MajorRev + "." + MinorRev.ToString("D3");
        }
    }

    /// <summary>
    /// The controller of the project: its identity and the firmware it is configured for.
    /// </summary>
    [Serializable]
    public class ControllerObject : CIPObject
    {
        public ControllerObject(string catalogID, Revision fwosRevision)
            : base(SuperTDBConstants.GUID_Controller, 0xFFFF)
        {
            CatalogID = catalogID;
            FWOSRevision = fwosRevision;
        }

        public string CatalogID { get; private set; }

        public Revision FWOSRevision { get; private set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Each family check calls IsFamily, so these checks share the same null and case rules.
        /// </summary>
        public bool IsMicro810()
        {
            return IsFamily("Micro810");
        }

        public bool IsMicro820()
        {
            return IsFamily("Micro820");
        }

        public bool IsMicro830()
        {
            return IsFamily("Micro830");
        }

        public bool IsMicro850()
        {
            return IsFamily("Micro850");
        }

        public bool IsMicro870()
        {
            return IsFamily("Micro870");
        }

        private bool IsFamily(string family)
        {
            // A null catalog id makes every family check false. The match ignores case and only
            // looks at the start, so "micro850xyz" counts as Micro850.
            return CatalogID != null && CatalogID.StartsWith(family, StringComparison.OrdinalIgnoreCase);
        }
    }
}
