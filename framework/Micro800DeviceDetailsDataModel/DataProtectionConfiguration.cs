namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The data protection of the controller project: the global variables that outside connections may read but
    /// not write.
    /// </summary>
    [Serializable]
    public class DataProtectionConfiguration : CIPObject
    {
        /// <summary>
        /// Class of the data protection object in the configuration.
        /// </summary>
        public static readonly Guid ClassId = new Guid("9f3a6c41-2d7b-4e0a-8b15-6e2f1c9d4a03");

        public DataProtectionConfiguration()
            : base(ClassId, 1)
        {
            ProtectedVariables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        public ISet<string> ProtectedVariables { get; private set; }
    }
}
