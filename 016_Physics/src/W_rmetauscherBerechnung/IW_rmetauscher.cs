using Talrovel.DomainTypes;

namespace Talrovel.Physics.WärmetauscherBerechnung
{
    /// <summary>
    /// Kenndaten eines Plattenwärmetauschers für die Berechnung nach VDI 4632.
    /// </summary>
    public interface IWärmetauscher
    {
        /// <summary>
        /// Wärmeübertragende Oberfläche einer Platte.
        /// </summary>
        Fläche PlattenOberfläche { get; }

        /// <summary>
        /// Anzahl der Platten (einschließlich Ein- und Ausgangsplatte).
        /// </summary>
        int PlattenAnzahl { get; }

        /// <summary>
        /// Wandstärke einer Platte.
        /// </summary>
        Länge PlattenWandstärke { get; }

        /// <summary>
        /// Wärmeleitfähigkeit des Plattenwerkstoffs.
        /// </summary>
        Wärmeleitfähigkeit PlattenWärmeleitfähigkeit { get; }

        /// <summary>
        /// Effektiver Strömungsquerschnitt der gegebenen Seite.
        /// </summary>
        /// <param name="seite">Betrachtete Seite des Wärmetauschers.</param>
        Fläche GetEffektiverStrömungsquerschnitt(WärmetauscherSeite seite);
    }
}
