namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.ComponentModel;
    using ISaGRAF.Acf.Control;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using TorvaZa.GarriTia.PPICDAdapters;

    /// <summary>
    /// The Modbus server map of the controller (instance 65535): which variables the Modbus TCP/RTU server exposes
    /// at which addresses.
    /// </summary>
    [Serializable]
    public class MB_Server : CIPObject
    {
        public MB_Server()
            : base(SuperTDBConstants.GUID_MODBUSMAP, 65535)
        {
            MappingTable = new BindingList<ModbusServerMapping>();
        }

        /// <summary>
        /// True once a page changed a map since the project was loaded or saved.
        /// </summary>
        public static bool IsModified { get; set; }

        public BindingList<ModbusServerMapping> MappingTable { get; private set; }

        public static void SetModified()
        {
            IsModified = true;
        }

        /// <summary>
        /// Puts <paramref name="variable"/> on row <paramref name="index"/> (rows up to it must exist). The address is
        /// kept when the variable fits it; otherwise the row keeps the variable without an address and the call
        /// returns false.
        /// </summary>
        public bool ModifyMapping(int index, IAcfVariable variable, string varType, string modbusAddr)
        {
            if (index < 0 || index >= MappingTable.Count)
            {
                return false;
            }

            string name = variable == null ? string.Empty : variable.Name;
            MBVarInfo info = new MBVarInfo(MappingUtility.GetSize(varType));
            var mapping = new ModbusServerMapping(name, string.Empty, varType, info, string.Empty, variable);
            MappingTable[index] = mapping;
            bool fits = true;
            if (!string.IsNullOrEmpty(modbusAddr))
            {
                string message = string.Empty;
                fits = MappingUtility.IsValidateMBAddrForExistingMapItem(mapping, modbusAddr, ref message)
                    && MappingUtility.CanAddMapping(modbusAddr, mapping, this);
                MappingTable.ResetItem(index);
            }

            return fits;
        }

        public void RemoveMapping(ModbusServerMapping mapping)
        {
            MappingTable.Remove(mapping);
        }
    }
}
