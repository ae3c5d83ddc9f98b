namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// What the diagnose tool window diagnoses: one communication port of the controller, the controller itself,
    /// or its faults.
    /// </summary>
    public enum DiagnosePortType
    {
        /// <summary>The serial port of a plug-in slot (the slot is chosen separately).</summary>
        Port0,

        /// <summary>The embedded Ethernet port.</summary>
        PortStd,

        /// <summary>The controller: identity, startup and memory module settings.</summary>
        PortController,

        /// <summary>The faults of the controller.</summary>
        Fault,

        /// <summary>The embedded serial port.</summary>
        Port1,

        /// <summary>A second serial port, which has no diagnose page.</summary>
        Port2
    }
}
