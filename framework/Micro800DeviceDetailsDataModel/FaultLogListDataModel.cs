namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// One entry of the controller's fault log: a row of the fault log grids.
    /// </summary>
    public class FaultLogListDataModel
    {
        public FaultLogListDataModel(DateTime time, int faultCode, string description, bool isHardFault, string pouName)
        {
            Time = time;
            FaultCode = faultCode;
            Description = description;
            IsHardFault = isHardFault;
            PouName = pouName;
        }

        public DateTime Time { get; private set; }

        public int FaultCode { get; private set; }

        /// <summary>
        /// The fault code as the controller shows it (hexadecimal).
        /// </summary>
        public string FaultCodeText
        {
            get { return "0x" + FaultCode.ToString("X8"); }
        }

        public string Description { get; private set; }

        public bool IsHardFault { get; private set; }

        /// <summary>
        /// The program unit that was running when the fault occurred; empty when none.
        /// </summary>
        public string PouName { get; private set; }
    }
}
