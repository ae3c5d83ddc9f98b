namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.UserInterrupt
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using RA.CCW.BridgedObjects;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// View model of the user interrupt page: the list of configured interrupts, add, configure and delete.
    /// </summary>
    public class UserInterruptViewModel : CCWViewModelBase
    {
        private UserInterruptObjects userInterruptObjects;
        private bool isNoInterruptConfigured;

        public UserInterruptViewModel()
        {
            Interrupts = new ObservableCollection<Interrupt>();
            InitializeInterruptObject();
        }

        /// <summary>
        /// Raised by <see cref="DeleteInterrupt"/> to let the view ask the user; the view answers through
        /// <see cref="IsDeleteInterrupt"/> and <see cref="IsDeletePou"/>. Without a handler the delete goes ahead.
        /// </summary>
        public event EventHandler DeleteConfirmationRequested;

        public ObservableCollection<Interrupt> Interrupts { get; private set; }

        public bool IsNoInterruptConfigured
        {
            get { return isNoInterruptConfigured; }
            private set { SetProperty(ref isNoInterruptConfigured, value); }
        }

        /// <summary>
        /// Edits are allowed only while the controller is not online.
        /// </summary>
        public bool IsViewEditable
        {
            get { return !ConnectedController.Instance.IsOnline; }
        }

        /// <summary>
        /// Set by the delete confirmation: true when the user confirmed the delete.
        /// </summary>
        public bool IsDeleteInterrupt { get; set; }

        /// <summary>
        /// Set by the delete confirmation: true when the interrupt's program is to be deleted too.
        /// </summary>
        public bool IsDeletePou { get; set; }

        public UserInterruptObjects GetUserInterruptObjects()
        {
            return userInterruptObjects;
        }

        /// <summary>
        /// Null when another interrupt may be added, else the reason why not.
        /// </summary>
        public string CanAddInterrupt()
        {
            if (!IsViewEditable)
            {
                return "Interrupts cannot be added while the controller is online.";
            }

            bool allUsed = userInterruptObjects.InterruptTypes.All(t => userInterruptObjects.IsInterruptUsed(t));
            return allUsed ? "All interrupts of this controller are configured already." : null;
        }

        /// <summary>
        /// Reads the interrupts again from the configuration.
        /// </summary>
        public void InitializeInterruptObject()
        {
            userInterruptObjects = DeviceInfo.Instance.FindObject<UserInterruptObjects>(o => true);
            if (userInterruptObjects == null)
            {
                userInterruptObjects = new UserInterruptObjects();
                DeviceInfo.Instance.AddObject(userInterruptObjects);
            }

            userInterruptObjects.UpdatePrograms();
            RefreshInterruptList(null);
        }

        public override void UpdateDataObjects()
        {
            InitializeInterruptObject();
        }

        /// <summary>
        /// Rebuilds the list after an interrupt was added or changed.
        /// </summary>
        public void RefreshInterruptList(InterruptEventArgs e)
        {
            Interrupts.Clear();
            foreach (BridgedInterruptData.InterruptEntry entry in userInterruptObjects.InterruptList.OrderBy(i => i.InterruptInstance))
            {
                BridgedInterruptData.InterruptType type = userInterruptObjects.InterruptTypeOf(entry);
                Interrupts.Add(new Interrupt(
                    entry.InterruptInstance,
                    type != null ? type.Name : entry.InterruptType,
                    userInterruptObjects.PouNameAssignedTo(entry)));
            }

            IsNoInterruptConfigured = Interrupts.Count == 0;
        }

        public Interrupt GetInterruptWithProgramName(string programName)
        {
            return Interrupts.FirstOrDefault(i => string.Equals(i.ProgramName, programName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Deletes the interrupt after the confirmation; with <see cref="IsDeletePou"/> its program leaves the
        /// program list too.
        /// </summary>
        public void DeleteInterrupt(int interruptInstance)
        {
            BridgedInterruptData.InterruptEntry entry = userInterruptObjects.GetSpecificEntryInstance(interruptInstance);
            if (entry == null || !IsViewEditable)
            {
                return;
            }

            IsDeleteInterrupt = DeleteConfirmationRequested == null;
            IsDeletePou = false;
            DeleteConfirmationRequested?.Invoke(this, EventArgs.Empty);
            if (!IsDeleteInterrupt)
            {
                return;
            }

            userInterruptObjects.DeleteInterrupt(interruptInstance);
            if (IsDeletePou && entry.PouNumber != 0)
            {
                userInterruptObjects.DeletePou(entry.PouNumber);
            }

            userInterruptObjects.Commit();
            RefreshInterruptList(new InterruptEventArgs(interruptInstance));
        }
    }
}
