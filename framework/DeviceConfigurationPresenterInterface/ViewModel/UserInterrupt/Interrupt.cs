namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.UserInterrupt
{
    /// <summary>
    /// One row of the user interrupt list: a configured interrupt and the program it runs.
    /// </summary>
    public class Interrupt
    {
        public Interrupt(int interruptInstance, string interruptType, string programName)
        {
            InterruptInstance = interruptInstance;
            InterruptType = interruptType;
            ProgramName = programName;
        }

        public int InterruptInstance { get; private set; }

        public string InterruptType { get; private set; }

        public string ProgramName { get; private set; }
    }
}
