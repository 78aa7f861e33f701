using Talrovel.Util.Events;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Wird veröffentlicht, wenn eine Zeichnung gespeichert wurde.
    /// </summary>
    public class DrawingSavedEvent : StudioEvent<DrawingSavedEventArgs>
    {
    }
}
