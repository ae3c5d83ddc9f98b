// Stand-in for one entry of the fault log that the controller keeps: what the device reports about a fault.
namespace RA.CCW.Micro800Controller
{
    using System;

    public class FaultRecord
    {
        public FaultRecord(DateTime time, int faultCode, string description, bool isHardFault, string pouName)
        {
            Time = time;
            FaultCode = faultCode;
            Description = description;
            IsHardFault = isHardFault;
            PouName = pouName;
        }

        public DateTime Time { get; private set; }

        public int FaultCode { get; private set; }

        public string Description { get; private set; }

        public bool IsHardFault { get; private set; }

        public string PouName { get; private set; }
    }
}
