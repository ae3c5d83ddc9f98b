namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RA.CCW.BridgedObjects;
    using RA.CCW.CCWShellUtilities;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The user interrupts of the controller configuration: the interrupt types the controller offers,
    /// the configured interrupts (edited in <see cref="InterruptList"/>, kept by <see cref="Commit"/>)
    /// and the programs of the project.
    /// </summary>
    [Serializable]
    public class UserInterruptObjects : CIPObject
    {
        /// <summary>
        /// Class of the user interrupt object in the configuration.
        /// </summary>
        public static readonly Guid ClassId = new Guid("5b8e0c2a-4f7d-4a51-9d36-2c1e8f4b7a10");

        private const int NumHSC = 6;
        private const int NumSTI = 4;
        private const int NumUPMUI = 5;

        private List<BridgedInterruptData.PouEntry> pouList = new List<BridgedInterruptData.PouEntry>();

        public UserInterruptObjects()
            : base(ClassId, 1)
        {
            InterruptTypes = new List<BridgedInterruptData.InterruptType>();
            InterruptList = new List<BridgedInterruptData.InterruptEntry>();
            AddTypes(BridgedInterruptData.INTERRUPT_GROUP_UFR, 1, 0, new string[0]);
            AddTypes(BridgedInterruptData.INTERRUPT_GROUP_EII, SuperTDB.Instance.NumEII, 10, new[] { "AS", "IS" });
            AddTypes(BridgedInterruptData.INTERRUPT_GROUP_HSC, NumHSC, 30, new[] { "AS", "MV", "MN", "MH", "ML" });
            AddTypes(BridgedInterruptData.INTERRUPT_GROUP_STI, NumSTI, 40, new[] { "AS", "SP" });
            AddTypes(BridgedInterruptData.INTERRUPT_GROUP_UPMUI, NumUPMUI, 50, new[] { "AS" });
        }

        public List<BridgedInterruptData.InterruptType> InterruptTypes { get; private set; }

        /// <summary>
        /// The configured interrupts being edited.
        /// </summary>
        public List<BridgedInterruptData.InterruptEntry> InterruptList { get; private set; }

        public IEnumerable<string> InterruptGroups
        {
            get { return InterruptTypes.Select(t => t.GetGroup()).Distinct(); }
        }

        public IEnumerable<BridgedInterruptData.PouEntry> PouList
        {
            get { return pouList; }
        }

        /// <summary>
        /// Deletes a program from the project.
        /// </summary>
        public void DeletePou(long pouNumber)
        {
            Micro800Utility.Programs.Remove(pouNumber);
            UpdatePrograms();
        }

        /// <summary>
        /// Reads the programs of the project again and brings the program names of the entries in line with them.
        /// </summary>
        public void UpdatePrograms()
        {
            pouList = Micro800Utility.Programs.Select(p => new BridgedInterruptData.PouEntry(p.Key, p.Value)).ToList();
            foreach (BridgedInterruptData.InterruptEntry entry in InterruptList)
            {
                entry.AssignedPou = PouNameAssignedTo(entry);
            }
        }

        public BridgedInterruptData.InterruptEntry GetSpecificEntryInstance(int interruptInstance)
        {
            return InterruptList.Find(e => e.InterruptInstance == interruptInstance);
        }

        public List<BridgedInterruptData.InterruptEntry> GetSpecificTypeEntryList(string group)
        {
            return InterruptList.Where(e => InterruptTypeOf(e) != null && InterruptTypeOf(e).GetGroup() == group).ToList();
        }

        public List<BridgedInterruptData.InterruptType> GetSpecificTypelist(string group)
        {
            return InterruptTypes.Where(t => t.GetGroup() == group).ToList();
        }

        public BridgedInterruptData.InterruptType InterruptTypeOf(BridgedInterruptData.InterruptEntry entry)
        {
            return entry == null ? null : InterruptTypes.Find(t => t.Number == entry.InterruptInstance);
        }

        /// <summary>
        /// True when an interrupt of this type is configured already.
        /// </summary>
        public bool IsInterruptUsed(BridgedInterruptData.InterruptType type)
        {
            return type != null && InterruptList.Exists(e => e.InterruptInstance == type.Number);
        }

        /// <summary>
        /// True when another interrupt than <paramref name="interruptInstance"/> runs the program.
        /// </summary>
        public bool IsPOUUsed(int interruptInstance, long pouNumber)
        {
            return InterruptList.Exists(e => e.InterruptInstance != interruptInstance && e.PouNumber == pouNumber);
        }

        public string PouNameAssignedTo(BridgedInterruptData.InterruptEntry entry)
        {
            BridgedInterruptData.PouEntry pou = entry == null ? null : pouList.Find(p => p.PouNumber == entry.PouNumber);
            return pou == null ? string.Empty : pou.Name;
        }

        /// <summary>
        /// Removes an interrupt from the list being edited.
        /// </summary>
        public bool DeleteInterrupt(int interruptInstance)
        {
            return InterruptList.RemoveAll(e => e.InterruptInstance == interruptInstance) > 0;
        }

        /// <summary>
        /// Keeps the edited list as the configuration and reports the change.
        /// </summary>
        public void Commit()
        {
            if (DeviceInfo.Instance != null)
            {
                DeviceInfo.Instance.EditedConfiguationChanged(this);
            }
        }

        private void AddTypes(string group, int count, int firstNumber, string[] fields)
        {
            for (int i = 0; i < count; i++)
            {
                string name = group == BridgedInterruptData.INTERRUPT_GROUP_UFR ? group : group + i;
                InterruptTypes.Add(new BridgedInterruptData.InterruptType(firstNumber + i, name, group, fields));
            }
        }
    }
}
