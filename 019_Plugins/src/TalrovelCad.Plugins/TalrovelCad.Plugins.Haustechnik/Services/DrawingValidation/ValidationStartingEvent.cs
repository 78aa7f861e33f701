using ZalroZo.CadApi.DocumentHandling;
using Talrovel.Util.Events;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
    /// <summary>
    /// Event, das gefeuert wird , wenn das Prüfen von Plänen beginnt
    /// </summary>
    public class ValidationStartingEvent : StudioEvent<CadDocument>
    {
    }
}
