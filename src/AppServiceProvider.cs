/*
 * Maps a service type to a single object so XNA code can look services up by type. Entries are
 * checked when added, and looking up a type that was never added throws rather than returning
 * null.
 */
using System;
using System.Collections.Generic;

namespace Game1
{
    public class AppServiceProvider : IServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void AddService(Type serviceType, object service)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");
            if (service == null)
                throw new ArgumentNullException("service");
            // Rejects objects that cannot be cast to the key type, so anything returned by
            // GetService can be cast to the requested type.
            if (!serviceType.IsAssignableFrom(service.GetType()))
                throw new ArgumentException("service does not match the specified serviceType");

            // Dictionary.Add throws ArgumentException if the type is already registered, so each
            // type holds at most one service.
            services.Add(serviceType, service);
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");

            // The indexer throws KeyNotFoundException for an unregistered type.
            return services[serviceType];
        }

        public void RemoveService(Type serviceType)
        {
            if (serviceType == null)
                throw new ArgumentNullException("serviceType");

            // Removing a type that is not registered does nothing.
            services.Remove(serviceType);
        }
    }
}
