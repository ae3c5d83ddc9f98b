/*
 * Backs the default variation dialog with a detached list of rows copied from the application
 * layer. On Apply it copies only each row's Variation back to the original row with the same
 * object group.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The default variation dialog: edits copies of the rows, which <see cref="Apply"/> writes back on OK.
    /// </summary>
    public class DNP3DefaultVariationTableViewModel : DNP3TableViewModel
    {
        private readonly DNP3ApplicationLayerObject applicationLayer;

        public DNP3DefaultVariationTableViewModel(DNP3ApplicationLayerObject applicationLayer)
        {
            this.applicationLayer = applicationLayer;
            // Copies are made so that edits made before Apply leave the application layer
            // untouched. Without an application layer the table is empty.
            Rows = applicationLayer == null
                ? new List<DNP3DefaultVariation>()
                : applicationLayer.DefaultVariations
                    .Select(v => new DNP3DefaultVariation { ObjectGroup = v.ObjectGroup, Name = v.Name, Variation = v.Variation })
                    .ToList();
        }

        public IList<DNP3DefaultVariation> Rows { get; private set; }

        /// <summary>
        /// Writes the edited variations to the application layer object.
        /// </summary>
        public override void Apply()
        {
            if (applicationLayer == null)
            {
                return;
            }

            foreach (DNP3DefaultVariation row in Rows)
            {
                // Rows are matched by ObjectGroup, so a row whose group no longer exists is
                // skipped. Name is never written back.
                DNP3DefaultVariation target = applicationLayer.DefaultVariations.FirstOrDefault(v => v.ObjectGroup == row.ObjectGroup);
                if (target != null)
                {
                    target.Variation = row.Variation;
                }
            }
        }
    }
}
