/*
 * Bridges CommonServiceLocator to a Unity container: the base class forwards typed and named
 * lookups here, and each is handed straight to the container's Resolve or ResolveAll.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Unity;

namespace ZalroZo.Engine
{
    /// <summary>
    /// Der <see cref="ServiceLocator"/> des Studios: gibt die Dienste des Unity-Containers heraus.
    /// </summary>
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocator(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            // A null key resolves the unnamed registration.
            return _container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
    }
}
