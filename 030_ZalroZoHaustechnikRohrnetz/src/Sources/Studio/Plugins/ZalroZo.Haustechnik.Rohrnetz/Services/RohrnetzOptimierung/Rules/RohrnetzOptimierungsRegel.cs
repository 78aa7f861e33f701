using Talrovel.Services.UserInterface;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    /// <summary>
    /// Eine Regel der Rohrnetzoptimierung, die ihren Fortschritt über die Fortschrittsanzeige meldet.
    /// </summary>
    public abstract class RohrnetzOptimierungsRegel
    {
        protected RohrnetzOptimierungsRegel(IProgressIndicator progressIndicator)
        {
            ProgressIndicator = progressIndicator;
        }

        /// <summary>
        /// Die Fortschrittsanzeige (<c>null</c>, wenn keine angezeigt wird).
        /// </summary>
        protected IProgressIndicator ProgressIndicator { get; private set; }
    }
}
