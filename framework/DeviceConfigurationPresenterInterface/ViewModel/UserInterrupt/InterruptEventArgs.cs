namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.UserInterrupt
{
    using System;

    /// <summary>
    /// Tells that the interrupt <see cref="InterruptInstance"/> was added or changed.
    /// </summary>
    public class InterruptEventArgs : EventArgs
    {
        public InterruptEventArgs(int interruptInstance)
        {
            InterruptInstance = interruptInstance;
        }

        public int InterruptInstance { get; private set; }
    }
}
