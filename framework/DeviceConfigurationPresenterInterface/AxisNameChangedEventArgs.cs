namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;

    /// <summary>
    /// Handles the rename of an axis.
    /// </summary>
    public delegate void AxisNameChangedEventHandler(object sender, AxisNameChangedEventArgs e);

    /// <summary>
    /// Tells which axis was renamed.
    /// </summary>
    public class AxisNameChangedEventArgs : EventArgs
    {
        public AxisNameChangedEventArgs(ushort logicalId)
        {
            LogicalId = logicalId;
        }

        public ushort LogicalId { get; private set; }
    }
}
