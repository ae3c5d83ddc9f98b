namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// One entry of the controller's fault log: a row of the fault log grids.
    /// </summary>
    public class FaultLogListDataModel : FaultRecord
    {
        public FaultLogListDataModel(FaultRecord record)
            : base(record.Time, record.FaultCode, record.Description, record.IsHardFault, record.PouName)
        {
        }

        /// <summary>
        /// The fault code as the controller shows it (hexadecimal).
        /// </summary>
        public string FaultCodeText
        {
            get { return "0x" + FaultCode.ToString("X8"); }
        }
    }
}
