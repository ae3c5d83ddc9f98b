namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;

    /// <summary>
    /// One variable mapped to a DNP3 point: the configuration id of the object table, the DNP3 object, the HMI tag
    /// (point name) and the variable.
    /// </summary>
    [Serializable]
    public class DNP3MappingItem
    {
        public int ConfigId { get; set; }

        public string ObjectName { get; set; }

        public string HmiTag { get; set; }

        public string TagName { get; set; }

        /// <summary>
        /// The IEC data type of the variable (e.g. BOOL, DINT).
        /// </summary>
        public string DataType { get; set; }
    }
}
