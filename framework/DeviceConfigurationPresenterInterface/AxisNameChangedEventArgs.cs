namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;

    /// <summary>
    /// Handles the rename of an axis.
    /// </summary>
    public delegate void AxisNameChangedEventHandler(object sender, AxisNameChangedEventArgs e);

    /// <summary>
    /// Tells which axis was renamed, and its new name.
    /// </summary>
    public class AxisNameChangedEventArgs : EventArgs
    {
        public AxisNameChangedEventArgs(ushort logicalId, string newName)
        {
            LogicalId = logicalId;
            NewName = newName;
        }

        public ushort LogicalId { get; private set; }

        public string NewName { get; private set; }
    }
}
