using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity;

namespace ZalroZo.Engine.ServiceLocator
{
    /// <summary>
    /// Gibt die Dienste der Anwendung heraus: ohne Kontext aus dem Container der Anwendung, mit Kontext
    /// (z.B. einer Zeichnung) je Kontext eine Instanz, die mit dem Kontext erzeugt wird.
    /// </summary>
    public class ServiceLocatorEngine
    {
        private static readonly ServiceLocatorEngine _instance = new ServiceLocatorEngine();
        private readonly ConditionalWeakTable<object, Dictionary<Type, object>> _contextServices = new ConditionalWeakTable<object, Dictionary<Type, object>>();

        public static ServiceLocatorEngine Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Der Dienst aus dem Container der Anwendung.
        /// </summary>
        public T GetService<T>()
        {
            return ApplicationCore.Current.Container.Resolve<T>();
        }

        /// <summary>
        /// Der Dienst für den Kontext: beim ersten Aufruf mit dem Kontext als Konstruktorargument erzeugt.
        /// </summary>
        public T GetService<T>(object context)
        {
            Dictionary<Type, object> services = _contextServices.GetOrCreateValue(context);
            object service;
            if (!services.TryGetValue(typeof(T), out service))
            {
                service = Activator.CreateInstance(typeof(T), context);
                services.Add(typeof(T), service);
            }
            return (T)service;
        }
    }
}
