/*
 * Holds the fixed Guid keys: the CAT_ ids name the device-tree page categories, and the GUID_ ids
 * name the configuration object classes. Pages and lookups compare against these same values. The
 * fields are static readonly because C# does not allow a Guid const. Each one is parsed from its
 * string once, when the class is first used, so a malformed string would make that first use throw
 * a TypeInitializationException.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    using System;

    /// <summary>
    /// The ids of the feature page categories (the device tree nodes) and of the configuration object classes.
    /// </summary>
    public static class SuperTDBConstants
    {
        /// <summary>
        /// Guid equality compares values, so an id parsed elsewhere from the same string matches
        /// this field. The order of the fields has no effect on lookups.
        /// </summary>
        public static readonly Guid CAT_AddressMapping = new Guid("bd39355f-dea6-5a9c-bb15-246b8448e39b");
        public static readonly Guid CAT_Axis = new Guid("477eb2c2-0e8a-5267-8d99-b2e418a2e630");
        public static readonly Guid CAT_DNP3DataSetDescriptor = new Guid("6fd3f7a8-80f9-5f08-b450-193326c5771c");
        public static readonly Guid CAT_DNP3DataSetPrototype = new Guid("e278915b-c991-5338-9b03-ffa6aa144ae8");
        public static readonly Guid CAT_DNP3ObjectMapping = new Guid("0afb78d1-c887-5796-8ac5-374ff4649d56");
        public static readonly Guid CAT_DNP3_Slave = new Guid("aeaf12a2-84e3-5ad5-9900-2270b666ad6d");
        public static readonly Guid CAT_Datalog = new Guid("305918f9-d38c-5ab9-a930-a5243ed9774c");
        public static readonly Guid CAT_EmbeddedIO = new Guid("81357214-6eca-5ae2-a081-57364c2c5efe");
        public static readonly Guid CAT_Ethernet = new Guid("26457d68-ead0-57b9-936d-ab9cdf5cd94b");
        public static readonly Guid CAT_ExpansionIO = new Guid("71606ac5-f946-5030-9e01-a4b5ae6bcf07");
        /// <summary>
        /// The FB axis categories are separate values from the MotionAxis ones, so a check against
        /// one set never matches a node of the other.
        /// </summary>
        public static readonly Guid CAT_FBAxis = new Guid("c4ae0aee-40da-5089-972c-c8ad216c2d87");
        public static readonly Guid CAT_FBMotionAxisGeneral = new Guid("81ad74fb-2d67-5751-996b-81bf5dda06fd");
        public static readonly Guid CAT_FBMotionAxisLimits = new Guid("85843f37-6c53-5c01-9bcd-74806e0ff96b");
        public static readonly Guid CAT_FBMotionAxisMotorLoad = new Guid("ec57d6cb-5f8d-5b80-b1e9-c7b5d1e1b633");
        public static readonly Guid CAT_General = new Guid("2b54a29c-d337-5f95-a309-1ef6c12ab0ab");
        public static readonly Guid CAT_HscInstructionCounters = new Guid("1443c3f8-a782-5874-a915-51c9b00bcf26");
        public static readonly Guid CAT_Interrupts = new Guid("d9c5a57a-d185-5eb6-ac49-b4f358314018");
        public static readonly Guid CAT_LCDModule = new Guid("57b1955c-ef77-5c44-a0f5-ba94c3e6b886");
        public static readonly Guid CAT_Memory = new Guid("325a5903-48b6-59f7-b25f-2f0c64111d59");
        public static readonly Guid CAT_Motion = new Guid("4783597c-a132-5a10-aff1-fb6853d737ad");
        public static readonly Guid CAT_MotionAxisDynamics = new Guid("12072d82-d628-5217-823c-d961eb3efd75");
        public static readonly Guid CAT_MotionAxisGeneral = new Guid("b395946d-e1b8-5ce3-8177-3b079e5d842b");
        public static readonly Guid CAT_MotionAxisHoming = new Guid("6e3f7291-c51c-56d0-b3f8-59daab9a5aca");
        public static readonly Guid CAT_MotionAxisLimits = new Guid("ae17f252-e9de-5af4-9adf-84228df4c9a7");
        public static readonly Guid CAT_MotionAxisMotorLoad = new Guid("9962c02a-8ad4-5c51-ad6b-8224ecce8c2e");
        public static readonly Guid CAT_MotionAxisStatus = new Guid("bbf2377c-25fb-5866-8324-d80995d3c17f");
        public static readonly Guid CAT_RTC = new Guid("7639323e-16a8-5b16-9182-8447606f4a42");
        public static readonly Guid CAT_Recipe = new Guid("03e7700f-dc84-59b0-89c1-d07ef6d2f02c");
        public static readonly Guid CAT_RemoteLCD = new Guid("30d4b061-dcc4-5014-89e0-0299331211e4");
        public static readonly Guid CAT_SDCard = new Guid("9c01ccc0-cce8-5512-88ce-af11fd229fbc");
        public static readonly Guid CAT_Serial = new Guid("304e05a7-8f3b-53fb-8478-f4d729e70c2d");
        public static readonly Guid CAT_Startup = new Guid("b2618ce7-c36d-522c-839b-99c2b04d8ffb");
        public static readonly Guid CAT_UP = new Guid("7bbc6a13-85cb-59a2-8f14-a41697a3127e");
        public static readonly Guid CAT_UPGeneral = new Guid("b01ccc03-5831-5bd9-a986-f6062b78b23b");
        public static readonly Guid CAT_UPInstance = new Guid("e9c1858f-30bf-5430-b3c0-802d1d404d81");
        public static readonly Guid CAT_USB = new Guid("c2e9033c-61e3-5dc5-862b-8de0b4957573");

        /// <summary>
        /// These identify object classes, not pages. A class id and the similarly named category
        /// id, such as GUID_DNP3Slave and CAT_DNP3_Slave, are different values and cannot stand in
        /// for each other.
        /// </summary>
        public static readonly Guid GUID_CIPFBMotion = new Guid("c47fd17d-8d4c-519a-9268-1e8824ba88ea");
        public static readonly Guid GUID_CIPMotion = new Guid("19b4954c-303e-5287-8345-34ed4771c41f");
        public static readonly Guid GUID_Controller = new Guid("100e4967-fcc5-57aa-86ea-834661ebb804");
        /// <summary>
        /// The descriptor and prototype map classes sit beside the DNP3 data set categories at 304
        /// and 305 and are separate values from them.
        /// </summary>
        public static readonly Guid GUID_DataSetDescriptorMap = new Guid("0bfc611a-6490-50a4-8fdc-ed89a82f0ec4");
        public static readonly Guid GUID_DataSetPrototypeMap = new Guid("67752189-f0ab-529d-8d90-390bf6c586f1");
        public static readonly Guid GUID_ExpansionIOConfig = new Guid("d8f5fa0f-a8be-58b3-b548-77eaad33390e");
        public static readonly Guid GUID_IOConfig = new Guid("be5ca528-b30d-5616-93d1-83d596894f1c");
        public static readonly Guid GUID_MODBUSMAP = new Guid("0f924680-2099-5dc5-97ec-cb040dae1c83");
        public static readonly Guid GUID_MiscellaneousConfig2 = new Guid("38c40db4-63b5-56de-8d5f-d1736edfa812");
        public static readonly Guid GUID_SerialPort = new Guid("f1d97839-fe98-5f90-8281-b9d0338df14b");
        public static readonly Guid GUID_DF1ComDriver = new Guid("96709613-a3bf-48a6-b477-a395e3748181");
        public static readonly Guid GUID_EthernetLink = new Guid("644634b8-df15-410e-acde-b7997419781d");
        public static readonly Guid GUID_TCPIP = new Guid("1edd37b0-ab78-4843-ad74-dd5354d4c9ae");
        public static readonly Guid GUID_StartupConfig = new Guid("bab7c422-c6e6-47db-b41d-db58059394d8");
        public static readonly Guid GUID_MemoryModuleConfig = new Guid("f3cf57e8-e559-4882-b176-5670d998605a");
        public static readonly Guid GUID_USBPortConfig = new Guid("6677819f-2c00-4640-96ef-e08292dd0ef4");
        public static readonly Guid GUID_RTCConfig = new Guid("777eba91-417c-4e2b-ae94-9e23630a9db2");
        public static readonly Guid GUID_ModbusSerialLink = new Guid("5b0f8f3e-2c55-4c1e-9a55-0d6f2f1c7a10");
        public static readonly Guid GUID_ASCIIComDriver = new Guid("8e4d1c2a-77b3-4f0e-8f61-3c2b9a4e5d21");
        public static readonly Guid GUID_DNP3Slave = new Guid("c7a2e9b4-1f36-4d8a-b0c5-6e9f2d3a4b32");
        public static readonly Guid GUID_DNP3ObjectMap = new Guid("2d6b8f1e-9c47-4a3b-8e2f-7a1c5d9b6e43");
        /// <summary>The DNP3 serial link settings of one serial channel, instance = the channel.</summary>
        public static readonly Guid GUID_DNP3SerialLink = new Guid("5e3c9a71-4b2d-4f86-a1e0-8d7c6b5a4f39");
        /// <summary>The configuration object of one plug-in module, instance = its slot.</summary>
        public static readonly Guid GUID_UPModule = new Guid("f2a5bc88-d134-463a-b920-5e6a10204c38");
        /// <summary>The configuration object of the LCD module of a Micro810.</summary>
        public static readonly Guid GUID_LCDModule = new Guid("9f858ca4-009c-415f-90f8-1d315abe3626");
        /// <summary>The configuration object of the remote LCD.</summary>
        public static readonly Guid GUID_RemoteLCD = new Guid("ecce5738-f98c-411f-9236-8f66f8645370");
        /// <summary>The configuration object of the embedded inputs and outputs of the controller.</summary>
        public static readonly Guid GUID_EmbeddedIO = new Guid("0ab3a961-8917-49f0-b854-69f9727fed95");
    }
}
