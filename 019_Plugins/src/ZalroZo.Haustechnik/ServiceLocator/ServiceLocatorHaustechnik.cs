using Talrovel.Generic.Threading;

namespace ZalroZo.Haustechnik.ServiceLocator
{
    /// <summary>
    /// Die Dienste des Haustechnik-Plugins.
    /// </summary>
    public static class ServiceLocatorHaustechnik
    {
        private static readonly TimeConsumingJobManager _timeConsumingJobManager = new TimeConsumingJobManager();
        private static readonly EntityNotificationService _notificationService = new EntityNotificationService();

        /// <summary>
        /// Die Verwaltung der länger dauernden Arbeiten.
        /// </summary>
        public static TimeConsumingJobManager GetTcjMgr()
        {
            return _timeConsumingJobManager;
        }

        /// <summary>
        /// Meldet geänderte Objekte an ihre Ansichten.
        /// </summary>
        public static EntityNotificationService GetNotificationService()
        {
            return _notificationService;
        }
    }
}
