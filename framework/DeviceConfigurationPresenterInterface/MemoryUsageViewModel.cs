namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using RA.CCW.RunModeDownload;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The memory page: the memory use of the project, and the retentive memory where the controller has it.
    /// The maxima come from the controller family, the used figures from the last build (served by the IDE's message
    /// bridge), the reservations from the configuration. Program and data share one space, from which the temporary
    /// variables and the run mode change reservation are also taken. One lives per project session; the previous one
    /// is cleaned up when the page is built again.
    /// </summary>
    public class MemoryUsageViewModel : CCWViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// The bytes of one program step.
        /// </summary>
        public const uint BytesPerStep = 4;

        public const uint MaxTempVarReservedBytes = 65535;

        private ICCWBridgeManager bridgeManager;
        private string tempVarError;

        public MemoryUsageViewModel(ICCWBridgeManager bridgeManager, bool supportsRetentiveMemory)
        {
            this.bridgeManager = bridgeManager;
            SupportsRetentiveMemory = supportsRetentiveMemory;
            bridgeManager.Subscribe(CCWBridgeManagerConstants.CCWProjectBuilt, UpdateMemoryUsageObject);
        }

        /// <summary>
        /// Whether the page shows the retentive memory section.
        /// </summary>
        public bool SupportsRetentiveMemory { get; private set; }

        public uint MaxMemory
        {
            get { return SuperTDB.Instance.MemoryBytes; }
        }

        public uint DataUsed
        {
            get { return Build.DataUsed; }
        }

        public uint ProgramUsed
        {
            get { return Build.ProgramUsed; }
        }

        public uint ProgramSteps
        {
            get { return ProgramUsed / BytesPerStep; }
        }

        /// <summary>
        /// Everything taken from the program and data space: data, program, temporary variables and the run mode change
        /// reservation.
        /// </summary>
        public uint UsedTotal
        {
            get { return DataUsed + ProgramUsed + TempVarReservedBytes + RunModeChangeAllocated; }
        }

        /// <summary>
        /// The bytes still free for data or program.
        /// </summary>
        public uint Available
        {
            get { return Free(MaxMemory, UsedTotal); }
        }

        public uint AvailableProgramSteps
        {
            get { return Available / BytesPerStep; }
        }

        /// <summary>
        /// True when the project does not fit into the controller.
        /// </summary>
        public bool IsExceeded
        {
            get { return UsedTotal > MaxMemory; }
        }

        public string ExceedText
        {
            get { return IsExceeded ? "The project needs " + (UsedTotal - MaxMemory) + " bytes more than the controller has." : string.Empty; }
        }

        public uint EmbeddedFileAllocated
        {
            get { return SuperTDB.Instance.EmbeddedFileBytes; }
        }

        public uint EmbeddedFileUsed
        {
            get { return Build.EmbeddedFileUsed; }
        }

        public uint EmbeddedFileFree
        {
            get { return Free(EmbeddedFileAllocated, EmbeddedFileUsed); }
        }

        public bool EmbeddedFileExceeded
        {
            get { return EmbeddedFileUsed > EmbeddedFileAllocated; }
        }

        /// <summary>
        /// The bytes reserved for temporary variables, from 0 to MaxTempVarReservedBytes; written to the configuration.
        /// </summary>
        public uint TempVarReservedBytes
        {
            get { return Misc == null ? 0 : Misc.TempVarReservedBytes; }
            set
            {
                tempVarError = value > MaxTempVarReservedBytes ? "The reserved bytes must be from 0 to " + MaxTempVarReservedBytes + "." : null;
                if (tempVarError == null && value != WritableMisc.TempVarReservedBytes)
                {
                    Misc.TempVarReservedBytes = value;
                    DeviceInfo.Instance.EditedConfiguationChanged(Misc);
                }

                OnPropertyChanged(string.Empty);
            }
        }

        public uint TempVarUsed
        {
            get { return Build.TempVarUsed; }
        }

        public uint TempVarFree
        {
            get { return Free(TempVarReservedBytes, TempVarUsed); }
        }

        public bool TempVarExceeded
        {
            get { return TempVarUsed > TempVarReservedBytes; }
        }

        public uint RetentiveAllocated
        {
            get { return SuperTDB.Instance.RetentiveBytes; }
        }

        public uint RetentiveUsed
        {
            get { return Build.RetentiveUsed; }
        }

        public uint RetentiveFree
        {
            get { return Free(RetentiveAllocated, RetentiveUsed); }
        }

        public bool RetentiveExceeded
        {
            get { return RetentiveUsed > RetentiveAllocated; }
        }

        public uint RetentiveBlocks
        {
            get { return SuperTDB.Instance.RetentiveBlocks; }
        }

        public uint RetentiveBlocksUsed
        {
            get { return Build.RetentiveBlocksUsed; }
        }

        public uint RetentiveBlocksFree
        {
            get { return Free(RetentiveBlocks, RetentiveBlocksUsed); }
        }

        public bool RetentiveBlocksExceeded
        {
            get { return RetentiveBlocksUsed > RetentiveBlocks; }
        }

        /// <summary>
        /// The run mode change reservations to choose from.
        /// </summary>
        public IEnumerable<RMCReserveSpaceSize> RunModeChangeSizes
        {
            get { return RmdConst.PredefinedRMCMemoryReservationSize.Keys; }
        }

        /// <summary>
        /// The memory kept free for run mode changes; written to the configuration.
        /// </summary>
        public RMCReserveSpaceSize RunModeChangeSize
        {
            get { return Misc == null ? RMCReserveSpaceSize.Small : Misc.RmcReserveSpaceSize; }
            set
            {
                if (value != WritableMisc.RmcReserveSpaceSize)
                {
                    Misc.RmcReserveSpaceSize = value;
                    DeviceInfo.Instance.EditedConfiguationChanged(Misc);
                }

                OnPropertyChanged(string.Empty);
            }
        }

        public uint RunModeChangeAllocated
        {
            get { return RmdConst.PredefinedRMCMemoryReservationSize[RunModeChangeSize]; }
        }

        /// <summary>
        /// The largest variable a run mode change can add: it must fit into the reservation.
        /// </summary>
        public uint MaxVariableSize
        {
            get { return RunModeChangeAllocated; }
        }

        public uint RunModeChangeUsed
        {
            get { return Build.RunModeChangeUsed; }
        }

        public uint RunModeChangeFree
        {
            get { return Free(RunModeChangeAllocated, RunModeChangeUsed); }
        }

        public bool RunModeChangeExceeded
        {
            get { return RunModeChangeUsed > RunModeChangeAllocated; }
        }

        public string Error
        {
            get { return tempVarError; }
        }

        private BuildMemoryUsage Build
        {
            get { return (bridgeManager == null ? null : bridgeManager.GetValue(CCWBridgeManagerConstants.BuildMemoryUsage) as BuildMemoryUsage) ?? new BuildMemoryUsage(); }
        }

        private MiscellaneousConfiguration2 Misc
        {
            get { return DeviceInfo.Instance.FindObject<MiscellaneousConfiguration2>(SuperTDBConstants.GUID_MiscellaneousConfig2); }
        }

        /// <summary>
        /// The configuration the inputs are written to, added to a project that has none (as the Ethernet page does).
        /// </summary>
        private MiscellaneousConfiguration2 WritableMisc
        {
            get
            {
                if (Misc == null)
                {
                    DeviceInfo.Instance.AddObject(new MiscellaneousConfiguration2());
                }

                return Misc;
            }
        }

        public string this[string columnName]
        {
            get { return columnName == nameof(TempVarReservedBytes) ? tempVarError : null; }
        }

        /// <summary>
        /// Reads the memory use again (after a build, or after the configuration was replaced by undo/redo).
        /// </summary>
        public void UpdateMemoryUsageObject()
        {
            tempVarError = null;
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Lets go of the IDE's message bridge.
        /// </summary>
        public override void CleanUp()
        {
            if (bridgeManager != null)
            {
                bridgeManager.Unsubscribe(CCWBridgeManagerConstants.CCWProjectBuilt, UpdateMemoryUsageObject);
            }

            bridgeManager = null;
        }

        private static uint Free(uint allocated, uint used)
        {
            return used > allocated ? 0 : allocated - used;
        }
    }
}
