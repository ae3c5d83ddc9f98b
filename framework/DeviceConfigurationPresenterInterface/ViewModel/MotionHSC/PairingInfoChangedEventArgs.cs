namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.MotionHSC
{
    using System;

    /// <summary>
    /// Tells that settings a PTO axis shares with its paired feedback axis changed; LogicalID is the PTO axis.
    /// </summary>
    public class PairingInfoChangedEventArgs : EventArgs
    {
        public PairingInfoChangedEventArgs(ushort logicalID)
        {
            LogicalID = logicalID;
        }

        public ushort LogicalID { get; private set; }
    }
}
