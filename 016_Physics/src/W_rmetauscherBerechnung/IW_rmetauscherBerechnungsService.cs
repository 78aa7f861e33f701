using Talrovel.DomainTypes;

namespace Talrovel.Physics.WärmetauscherBerechnung
{
    /// <summary>
    /// Berechnet die Leistung eines Plattenwärmetauschers nach VDI 4632.
    /// </summary>
    public interface IWärmetauscherBerechnungsService
    {
        /// <summary>
        /// Berechnet die übertragene Leistung aus den Eintrittstemperaturen und Massenströmen beider Seiten.
        /// </summary>
        /// <param name="wärmetauscher">Der Wärmetauscher.</param>
        /// <param name="primärStatus">Status der Primärseite.</param>
        /// <param name="sekundärStatus">Status der Sekundärseite.</param>
        /// <returns>Übertragene Leistung</returns>
        Leistung BerechneWärmetauscherLeistung(IWärmetauscher wärmetauscher,
                                               StatusWärmetauscherSeite primärStatus,
                                               StatusWärmetauscherSeite sekundärStatus);
    }
}
