namespace Talrovel.Services
{
    /// <summary>
    /// Legt die Daten eines Typs an, die danach in der ganzen Anwendung über den <see cref="ServiceLocator"/> zu haben sind.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// Erzeugt die Daten des Typs und meldet sie im <see cref="ServiceLocator"/> als seine Instanz an.
        /// </summary>
        /// <typeparam name="T">Der Typ der Daten.</typeparam>
        /// <returns>Die angelegten Daten.</returns>
        public static T CreateFor<T>() where T : new()
        {
            var data = new T();
            // Registered under T as a container-held singleton, so later Resolve<T> calls return
            // this same instance. Calling again for the same T replaces the registration.
            ServiceLocator.RegisterInstance(data);
            return data;
        }
    }
}
