/*
 * Builds one switch item for each DNP3 function code in a fixed list, and keeps the slave's
 * CriticalFunctionCodes collection as the only store of their state. Items hold no flag of their
 * own: each reads and writes through its owner's IsCritical and SetCritical. OnSlaveLoaded
 * therefore only makes every item raise a change notice so that bindings reread the flag.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The critical function code section of the DNP3 slave page: one switch per function code 0-14, 20-31, 129 and
    /// 130 that says whether a request with it must be authenticated.
    /// </summary>
    public class DNP3CriticalFunctionCodeViewModel : DNP3SlaveSectionViewModel
    {
        /// <summary>
        /// Range(0, 15) gives 0-14 and Range(20, 12) gives 20-31, so with 129 and 130 the list
        /// holds 29 codes.
        /// </summary>
        private static readonly byte[] Codes = Enumerable.Range(0, 15).Concat(Enumerable.Range(20, 12)).Concat(new[] { 129, 130 })
            .Select(c => (byte)c).ToArray();

        public DNP3CriticalFunctionCodeViewModel()
        {
            FunctionCodes = Codes.Select(c => new DNP3CriticalFunctionCodeItem(this, c)).ToList();
        }

        public IList<DNP3CriticalFunctionCodeItem> FunctionCodes { get; private set; }

        protected override void OnSlaveLoaded()
        {
            foreach (DNP3CriticalFunctionCodeItem item in FunctionCodes)
            {
                item.Refresh();
            }
        }

        internal bool IsCritical(byte code)
        {
            return Slave != null && Slave.CriticalFunctionCodes.Contains(code);
        }

        internal void SetCritical(byte code, bool critical)
        {
            // Returning when the state already matches keeps Add from putting a code in twice and
            // avoids reporting an edit that changed nothing; with no slave nothing is stored.
            if (Slave == null || IsCritical(code) == critical)
            {
                return;
            }

            if (critical)
            {
                Slave.CriticalFunctionCodes.Add(code);
            }
            else
            {
                Slave.CriticalFunctionCodes.Remove(code);
            }

            // The edit is reported on the slave object because the code set lives there.
            DeviceInfo.Instance.EditedConfiguationChanged(Slave);
        }
    }

    /// <summary>
    /// One function code of the critical function code section.
    /// </summary>
    public class DNP3CriticalFunctionCodeItem : CCWViewModelBase
    {
        private readonly DNP3CriticalFunctionCodeViewModel owner;

        public DNP3CriticalFunctionCodeItem(DNP3CriticalFunctionCodeViewModel owner, byte code)
        {
            this.owner = owner;
            Code = code;
        }

        public byte Code { get; private set; }

        public bool IsCritical
        {
            get { return owner.IsCritical(Code); }
            set
            {
                owner.SetCritical(Code, value);
                OnPropertyChanged();
            }
        }

        internal void Refresh()
        {
            OnPropertyChanged(nameof(IsCritical));
        }
    }
}
