// Stand-in for the IDE's service provider as the bridge hands it out: serves the services the host registered.
namespace TorvaZa.GarriTia.CCWSingletons
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The IDE's services, looked up by type without COM. Pages written against the Visual Studio SDK may take it as a
    /// <see cref="Microsoft.VisualStudio.Shell.ServiceProvider"/>; that one reaches the same services through the OLE
    /// QueryService contract.
    /// </summary>
    public class BridgeServiceProvider : IServiceProvider
    {
        private readonly Func<Type, object> serviceByType;
        private readonly Func<Guid, object> serviceByGuid;

        public BridgeServiceProvider(Func<Type, object> serviceByType, Func<Guid, object> serviceByGuid)
        {
            this.serviceByType = serviceByType;
            this.serviceByGuid = serviceByGuid;
        }

        public static implicit operator Microsoft.VisualStudio.Shell.ServiceProvider(BridgeServiceProvider provider)
        {
            return provider == null ? null : new Microsoft.VisualStudio.Shell.ServiceProvider(new OleServiceProvider(provider));
        }

        public object GetService(Type serviceType)
        {
            return serviceType == null ? null : serviceByType(serviceType);
        }

        /// <summary>
        /// The service registered for a type whose GUID is <paramref name="serviceGuid"/>, or null.
        /// </summary>
        public object GetService(Guid serviceGuid)
        {
            return serviceByGuid(serviceGuid);
        }

        /// <summary>
        /// The OLE side of the provider, which the Visual Studio SDK's ServiceProvider queries.
        /// </summary>
        public class OleServiceProvider : Microsoft.VisualStudio.OLE.Interop.IServiceProvider
        {
            private const int E_NOINTERFACE = unchecked((int)0x80004002);
            private readonly BridgeServiceProvider owner;

            public OleServiceProvider(BridgeServiceProvider owner)
            {
                this.owner = owner;
            }

            public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
            {
                ppvObject = IntPtr.Zero;
                object service = owner.GetService(guidService);
                if (service == null)
                {
                    return E_NOINTERFACE;
                }

                IntPtr unknown = Marshal.GetIUnknownForObject(service);
                try
                {
                    return Marshal.QueryInterface(unknown, ref riid, out ppvObject);
                }
                finally
                {
                    Marshal.Release(unknown);
                }
            }
        }
    }
}
