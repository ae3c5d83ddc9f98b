// Stand-in for the IDE's service registry and its message bridge: messages go to their subscribers,
// values are served from what the host set.
namespace TorvaZa.GarriTia.CCWSingletons
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface ICCWBridgeManager
    {
        BridgeServiceProvider ServiceProvider { get; }

        void Subscribe(string message, Action handler);

        void Unsubscribe(string message, Action handler);

        void Publish(string message);

        object GetValue(string key);

        void SetValue(string key, object value);
    }

    public class CCWSingleton
    {
        private readonly BridgeManager bridgeManager = new BridgeManager();

        static CCWSingleton()
        {
            Instance = new CCWSingleton();
        }

        private CCWSingleton()
        {
        }

        public static CCWSingleton Instance { get; private set; }

        public ICCWBridgeManager GetCCWBridgeManager()
        {
            return bridgeManager;
        }

        private class BridgeManager : ICCWBridgeManager, IServiceProvider
        {
            private readonly Dictionary<string, Action> subscribers = new Dictionary<string, Action>();
            private readonly Dictionary<string, object> values = new Dictionary<string, object>();
            private readonly BridgeServiceProvider serviceProvider;

            public BridgeManager()
            {
                serviceProvider = new BridgeServiceProvider(GetService, GetServiceByGuid);
            }

            public BridgeServiceProvider ServiceProvider
            {
                get { return serviceProvider; }
            }

            public void Subscribe(string message, Action handler)
            {
                Action current;
                subscribers.TryGetValue(message, out current);
                subscribers[message] = current + handler;
            }

            public void Unsubscribe(string message, Action handler)
            {
                Action current;
                if (subscribers.TryGetValue(message, out current))
                {
                    subscribers[message] = current - handler;
                }
            }

            public void Publish(string message)
            {
                Action handlers;
                if (subscribers.TryGetValue(message, out handlers) && handlers != null)
                {
                    handlers();
                }
            }

            public object GetValue(string key)
            {
                object value;
                return values.TryGetValue(key, out value) ? value : null;
            }

            public void SetValue(string key, object value)
            {
                values[key] = value;
            }

            public object GetService(Type serviceType)
            {
                return GetValue(serviceType.FullName);
            }

            // A service is registered under the full name of its service type; the value implements that type.
            private object GetServiceByGuid(Guid serviceGuid)
            {
                return values.Values.FirstOrDefault(v => v != null
                    && (v.GetType().GUID == serviceGuid || v.GetType().GetInterfaces().Any(i => i.GUID == serviceGuid)));
            }
        }
    }
}
