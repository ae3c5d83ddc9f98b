namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;

    /// <summary>
    /// The tag of one node of the device tree: the feature page category that the node opens.
    /// </summary>
    public class DeviceInfoTreeTag
    {
        public DeviceInfoTreeTag(Guid category, string label)
        {
            Category = category;
            Label = label;
        }

        public Guid Category { get; private set; }

        public string Label { get; set; }

        public string HelpTopic { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }

    /// <summary>
    /// The tag of a plug-in module node: the slot it sits in and the module's physical id.
    /// </summary>
    public class DeviceInfoTreeTagUP : DeviceInfoTreeTag
    {
        public DeviceInfoTreeTagUP(Guid category, string label, ushort slot, ushort physicalID)
            : base(category, label)
        {
            Slot = slot;
            PhysicalID = physicalID;
        }

        public ushort Slot { get; private set; }

        public ushort PhysicalID { get; private set; }
    }

    /// <summary>
    /// The tag of an axis node.
    /// </summary>
    public class DeviceInfoTreeTagAxis : DeviceInfoTreeTag
    {
        public DeviceInfoTreeTagAxis(Guid category, string label, ushort axisLogicalId, bool axisNodeConfigured)
            : base(category, label)
        {
            AxisLogicalId = axisLogicalId;
            AxisNodeConfigured = axisNodeConfigured;
        }

        public ushort AxisLogicalId { get; private set; }

        public bool AxisNodeConfigured { get; private set; }
    }

    /// <summary>
    /// The tag of a page below an axis node (general, limits, ...).
    /// </summary>
    public class DeviceInfoTreeTagAxisConfig : DeviceInfoTreeTag
    {
        public DeviceInfoTreeTagAxisConfig(Guid category, string label, DeviceInfoTreeTagAxis parent)
            : base(category, label)
        {
            Parent = parent;
        }

        public DeviceInfoTreeTagAxis Parent { get; private set; }
    }

    /// <summary>
    /// The tag of a DNP3 data set node; the root node lists every data set.
    /// </summary>
    public class DeviceInfoTreeTagDataSet : DeviceInfoTreeTag
    {
        public DeviceInfoTreeTagDataSet(Guid category, string label, bool isRootNode, int id)
            : base(category, label)
        {
            IsRootNode = isRootNode;
            ID = id;
        }

        public bool IsRootNode { get; private set; }

        public int ID { get; private set; }
    }

    /// <summary>
    /// Tags of the nodes that show online states of the controller.
    /// </summary>
    public static class DeviceInfoSelectedStates
    {
        /// <summary>
        /// The tag of an HSC instruction counter node: the counter's slot and name.
        /// </summary>
        public class DeviceInfoTreeTagCounters : DeviceInfoTreeTag
        {
            public DeviceInfoTreeTagCounters(Guid category, string label, int slotId, string counterName)
                : base(category, label)
            {
                SlotId = slotId;
                CounterName = counterName;
            }

            public int SlotId { get; private set; }

            public string CounterName { get; private set; }
        }
    }
}
