using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.Haustechnik.Beschriftung.Presenters
{
    /// <summary>
    /// Hält die Texte der Räume eines Projekts auf dem Stand seiner Räume (mit dem Raum-Plugin "room").
    /// </summary>
    public static class RoomTextPresenter
    {
        /// <summary>
        /// Meldet für das Projekt an, dass die Raumtexte bei Änderungen seiner Räume nachgeführt werden. Das Raum-Plugin
        /// (mivalio) ist nicht im Repository; seine Räume melden keine Änderungen: es wird nichts angemeldet.
        /// </summary>
        public static void RegisterRoomChangedWorker(IProject project)
        {
        }
    }
}
