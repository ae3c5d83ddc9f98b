namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Input;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// The fault page of the diagnose window: the current major fault of the controller, clearing it, and saving
    /// the fault log to a text file.
    /// </summary>
    public class FaultDiagnosticViewModel : CCWViewModelBase, IDiagnosticPageViewModel
    {
        private string faultStatus;
        private string faultCode;
        private string faultDescription;

        public FaultDiagnosticViewModel()
        {
            FileDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "FaultLogs");
            FileName = Path.Combine(FileDirectory, "FaultLog.txt");
            ClearFaultCommand = new ClearCommand(this);
            Refresh();
        }

        public string FaultStatus
        {
            get { return faultStatus; }
            private set { SetProperty(ref faultStatus, value); }
        }

        public string FaultCode
        {
            get { return faultCode; }
            private set { SetProperty(ref faultCode, value); }
        }

        public string FaultDescription
        {
            get { return faultDescription; }
            private set { SetProperty(ref faultDescription, value); }
        }

        /// <summary>
        /// Clears the faults of the controller.
        /// </summary>
        public ICommand ClearFaultCommand { get; private set; }

        /// <summary>
        /// The folder the fault log is saved into by default.
        /// </summary>
        public string FileDirectory { get; private set; }

        /// <summary>
        /// The full path of the file the fault log is saved to.
        /// </summary>
        public string FileName { get; set; }

        public virtual void Refresh()
        {
            ConnectedController controller = ConnectedController.Instance;
            bool faulted = controller.MajorFaultCode != 0;
            FaultStatus = faulted ? "Faulted" : "No Fault";
            FaultCode = faulted ? "0x" + controller.MajorFaultCode.ToString("X8") : string.Empty;
            FaultDescription = faulted ? controller.MajorFaultDescription : string.Empty;
        }

        /// <summary>
        /// Writes the current fault and the fault log of the controller to FileName.
        /// </summary>
        public void SaveFaultLogToFile()
        {
            Refresh();
            var text = new StringBuilder();
            text.AppendLine("Fault Status: " + FaultStatus);
            text.AppendLine("Fault Code: " + FaultCode);
            text.AppendLine("Fault Description: " + FaultDescription);
            text.AppendLine();
            foreach (FaultRecord record in ConnectedController.Instance.FaultLog)
            {
                text.AppendLine(string.Format(
                    "{0:yyyy-MM-dd HH:mm:ss}\t0x{1:X8}\t{2}\t{3}\t{4}",
                    record.Time,
                    record.FaultCode,
                    record.IsHardFault ? "Hard" : "Non-hard",
                    record.PouName,
                    record.Description));
            }

            File.WriteAllText(FileName, text.ToString());
        }

        /// <summary>
        /// Clears the faults on the controller and shows the state that results.
        /// </summary>
        public void ClearFault()
        {
            ConnectedController.Instance.ClearFaults();
            Refresh();
        }

        private class ClearCommand : ICommand
        {
            private readonly FaultDiagnosticViewModel owner;

            public ClearCommand(FaultDiagnosticViewModel owner)
            {
                this.owner = owner;
            }

            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                owner.ClearFault();
            }
        }
    }
}
