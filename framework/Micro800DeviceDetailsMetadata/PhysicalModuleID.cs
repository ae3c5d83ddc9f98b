namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    /// <summary>
    /// The physical ids of the plug-in modules that the pages know (PPICDConstants.UP_PHYSICAL_ID_MIN to _MAX).
    /// </summary>
    public enum PhysicalModuleID : ushort
    {
        /// <summary>Analog trim potentiometers.</summary>
        UP_ANALOG = 0x80,

        /// <summary>DC inputs (sourcing).</summary>
        UP_DC_INPUT = 0x81,

        /// <summary>DC inputs (sinking).</summary>
        UP_DC_INPUT_SINK = 0x82,

        /// <summary>4-point sourcing DC outputs.</summary>
        UP_DC_OUTPUT_SRC_4PT = 0x83,

        /// <summary>4-point thermocouple inputs.</summary>
        UP_DC_INPUT_TC_4PT = 0x84,

        /// <summary>4-point RTD inputs.</summary>
        UP_DC_INPUT_RTD_4PT = 0x85,

        /// <summary>Memory backup (memory card).</summary>
        MEMBAK_SD = 0x90,

        /// <summary>Memory backup with real-time clock.</summary>
        MEMBAK_RTC = 0x91,

        /// <summary>Memory backup with real-time clock and memory card.</summary>
        MEMBAK_RTC_SD = 0x92,

        /// <summary>Isolated serial port.</summary>
        SER_2PORT = 0xA0,

        /// <summary>High-speed counter.</summary>
        UP_HSC = 0xA8,
    }
}
