using System;
using System.Collections.Generic;
using Unity;
using Unity.Lifetime;

namespace Talrovel.Services
{
    /// <summary>
    /// Provides easy access to container methods to register and resolve types.
    /// </summary>
    public static class ServiceLocator
    {
        //Ist die UnityContainer-Instazn für alle Registrierungen und Auflösungen in der gesamten Anwendung zuständig
        private static UnityContainer _unityContainer = new UnityContainer();

        #region public properties

        /// <summary>
        /// Zugriff auf die UninitContainer-Instanz, die für die Registrierung und Auflösung von Typen im Service Locator zuständig ist.
        /// </summary>
        public static UnityContainer UnityContainer
        {
            // The same container the helpers use. Registrations made directly on it are visible
            // through this class too.
            get { return _unityContainer; }
        }

        #endregion public properties

        #region Resolve members

        /// <summary>
        /// Löst einen registrierten Typ auf.
        /// </summary>
        /// <typeparam name="T">Der zu resolvende Typ.</typeparam>
        /// <param name="name">Registrierter Name unter dem ein Typ im ServiceLocator zu finden ist.</param>
        /// <returns>Den registrierten Typ falls nicht gefunden wird eine Exception geworfen.</returns>
        public static T Resolve<T>(string name)
        {
            // Unity can build an unregistered concrete class, so the not-found exception applies
            // mainly to interfaces and abstract types.
            return _unityContainer.Resolve<T>(name);
        }

        /// <summary>
        /// Resolves the specified type.
        /// </summary>
        /// <typeparam name="T">Type that should be resolved.</typeparam>
        /// <returns>A Instance of the registered type. Throws exception if not found.</returns>
        public static T Resolve<T>()
        {
            return _unityContainer.Resolve<T>();
        }

        /// <summary>
        /// Löst einen registrierten Typ auf.
        /// </summary>
        /// <param name="type">Der zu resolvende Typ.</param>
        /// <returns>Den registrierten Typ, falls nicht gefunden wird eine Exception geworfen.</returns>
        public static object Resolve(Type type)
        {
            return _unityContainer.Resolve(type);
        }

        #endregion Resolve members

        #region Register members

        /// <summary>
        /// Registrieren einer Instanz im Service Locator, die von den Type TInterface ist.
        /// </summary>
        /// <typeparam name="TInterface">Der Interface-Type, der Name der unter der registriert wird.</typeparam>
        /// <param name="instance">Die Instanz, die registriert wird.</param>
        public static void RegisterInstance<TInterface>(TInterface instance)
        {
            // The container keeps the instance and returns it on every resolve. It is disposed
            // with the container if it is IDisposable. A later registration for the same type
            // replaces it.
            _unityContainer.RegisterInstance<TInterface>(instance, new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Registrieren einer Instanz im Service Locator, die von den Type TInterface ist.
        /// </summary>
        /// <typeparam name="TInterface">Der Interface-Type, der Name der unter der registriert wird.</typeparam>
        /// <param name="name">Name unter dem registriert werden soll.</param>
        /// <param name="instance">Die Instanz, die registriert wird.</param>
        public static void RegisterInstance<TInterface>(string name, TInterface instance)
        {
            // As above, but keyed by type and name, so different names can hold different
            // instances of one type.
            _unityContainer.RegisterInstance<TInterface>(name, instance, new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Registriert einen Service im Service Locator.
        /// </summary>
        /// <typeparam name="TFrom">Der Interface-Typ, unter dem der Service registriert wird.</typeparam>
        /// <typeparam name="TTo">Der Typ, der die Schnittstelle implementiert und registriert wird.</typeparam>
        /// <param name="name">Name unter dem registriert wird.</param>
        public static void RegisterTypeAsSingelton<TFrom, TTo>(string name) where TTo : TFrom
        {
            // The first resolve for this type and name creates the object, and every later resolve
            // returns that same object.
            _unityContainer.RegisterType<TFrom, TTo>(name, new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Registriert einen Service im Service Locator.
        /// </summary>
        /// <typeparam name="TFrom">Der Interface-Typ, unter dem der Service registriert wird.</typeparam>
        /// <typeparam name="TTo">Der Typ, der die Schnittstelle implementiert und registriert wird.</typeparam>
        public static void RegisterTypeAsSingelton<TFrom, TTo>() where TTo : TFrom
        {
            // Singleton under the default (unnamed) registration of TFrom.
            _unityContainer.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Registriert einen Service im Service Locator.
        /// </summary>
        /// <typeparam name="TFrom">Der Interface-Typ, unter dem der Service registriert wird.</typeparam>
        /// <typeparam name="TTo">Der Typ, der die Schnittstelle implementiert und registriert wird.</typeparam>
        /// <param name="name">Name unter dem registriert wird.</param>
        public static void RegisterType<TFrom, TTo>(string name) where TTo : TFrom
        {
            // No lifetime manager, so every resolve creates a new TTo.
            _unityContainer.RegisterType<TFrom, TTo>(name);
        }

        /// <summary>
        /// Registriert einen Service im Service Locator.
        /// </summary>
        /// <typeparam name="TFrom">Der Interface-Typ, unter dem der Service registriert wird.</typeparam>
        /// <typeparam name="TTo">Der Typ, der die Schnittstelle implementiert und registriert wird.</typeparam>
        public static void RegisterType<TFrom, TTo>() where TTo : TFrom
        {
            // Transient like the named overload: each resolve builds a new instance.
            _unityContainer.RegisterType<TFrom, TTo>();
        }

        #endregion Register members

        /// <summary>
        /// Löst einen alle Instanszen, die für den Typ registriert sind, auf.
        /// </summary>
        /// <typeparam name="T">Der zu Resolvende Typ.</typeparam>
        /// <returns>Alle registrierten Typ, falls nicht gefunden wird eine Exception geworfen.</returns>
        public static IEnumerable<T> ResolveAll<T>()
        {
            return _unityContainer.ResolveAll<T>();
        }

        /// <summary>
        /// Intended to run once at shutdown. The field keeps the disposed container, so no register
        /// or resolve may follow.
        /// </summary>
        public static void Dispose()
        {
            _unityContainer.Dispose();
        }
    }
}
