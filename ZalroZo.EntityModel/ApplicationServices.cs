namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Dienste der laufenden Anwendung (im Container des Studios angemeldet).
    /// </summary>
    public static class ApplicationServices
    {
        /// <summary>
        /// Der angemeldete Dienst des Typs, <c>null</c>, wenn keiner angemeldet ist (oder keine Anwendung läuft).
        /// </summary>
        public static T Get<T>() where T : class
        {
            return ApplicationCore.Current == null ? null : ApplicationCore.Current.ApplicationController.FirstOrDefault<T>();
        }
    }
}
