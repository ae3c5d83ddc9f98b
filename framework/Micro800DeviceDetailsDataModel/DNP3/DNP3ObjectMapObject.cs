namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 object mapping of the controller (instance 0xFFFF).
    /// </summary>
    [Serializable]
    public class DNP3ObjectMapObject : CIPObject
    {
        /// <summary>
        /// The object tables of the mapping, by configuration id: the DNP3 object, the prefix of its point names and
        /// the data types its points take.
        /// </summary>
        public static readonly IList<DNP3ObjectType> ObjectTypes = new[]
        {
            new DNP3ObjectType(1, "Binary Input", "BI", "BOOL"),
            new DNP3ObjectType(2, "Binary Output", "BO", "BOOL"),
            new DNP3ObjectType(3, "Counter", "CT", "UINT", "UDINT"),
            new DNP3ObjectType(4, "Analog Input", "AI", "INT", "UINT", "DINT", "UDINT", "REAL", "LREAL"),
            new DNP3ObjectType(5, "Analog Output", "AO", "INT", "UINT", "DINT", "UDINT", "REAL", "LREAL"),
            new DNP3ObjectType(6, "Octet String", "OS", "STRING"),
        };

        public DNP3ObjectMapObject()
            : base(SuperTDBConstants.GUID_DNP3ObjectMap, 0xFFFF)
        {
            MappingTable = new List<DNP3MappingItem>();
        }

        public List<DNP3MappingItem> MappingTable { get; private set; }
    }

    /// <summary>
    /// One object table of the DNP3 mapping.
    /// </summary>
    public class DNP3ObjectType
    {
        public DNP3ObjectType(int configId, string name, string pointPrefix, params string[] dataTypes)
        {
            ConfigId = configId;
            Name = name;
            PointPrefix = pointPrefix;
            DataTypes = dataTypes;
        }

        public int ConfigId { get; private set; }

        public string Name { get; private set; }

        public string PointPrefix { get; private set; }

        public IList<string> DataTypes { get; private set; }
    }
}
