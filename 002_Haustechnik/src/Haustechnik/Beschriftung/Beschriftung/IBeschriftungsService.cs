using System.Collections.Generic;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Beschriftung.Entities;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Der Beschriftungsdienst, wie die Befehle des Plugins ihn verwenden: der Dienst der Verträge
    /// (<see cref="Contracts.IBeschriftungsService"/>) mit der Beschriftung der aktiven Zeichnung, ihren Optionen und
    /// den Markierungen der beschrifteten Objekte.
    /// </summary>
    public interface IBeschriftungsService : Contracts.IBeschriftungsService
    {
        /// <summary>
        /// Bereitet die Beschriftung der aktiven Zeichnung vor und liefert ihre vorhandenen Beschriftungen.
        /// </summary>
        List<BeschriftungsEntity> InitialisiereBeschriftung();

        /// <summary>
        /// Gibt an, ob Objekte der Zeichnung als mit einer Vorlage beschriftet markiert sind.
        /// </summary>
        bool BauteilMarkierungenVorhanden();

        /// <summary>
        /// Beschriftet die Objekte der Zeichnung neu.
        /// </summary>
        void ErzeugeBeschriftung(List<BeschriftungsEntity> beschriftungsEntities, bool createRecord);

        /// <summary>
        /// Passt die vorhandenen Beschriftungen der Zeichnung an.
        /// </summary>
        void AktualisiereBeschriftung(List<BeschriftungsEntity> beschriftungsEntities, bool createRecord);

        T GetBeschriftungOptions<T>();

        void SetBeschriftungOptions<T>(T options);

        /// <summary>
        /// Die Handles der Objekte, die als mit einer Vorlage beschriftet markiert sind.
        /// </summary>
        IEnumerable<string> GetAlleMarkiertenHandles();

        /// <summary>
        /// Löscht die Markierungen, die die Prüfungen der Beschriftung in der Zeichnung zeigen.
        /// </summary>
        void LöscheCheckEntitiesUndArcs();

        /// <summary>
        /// Löscht die Beschriftungen der Objekte (ohne Angabe: aller Objekte der Zeichnung).
        /// </summary>
        void LöscheBeschriftungsfelder(List<CadEntity> zulöschendeEntities = null);

        /// <summary>
        /// Setzt die Beschriftungen der Zeichnung auf ihre Objekte zurück.
        /// </summary>
        void ResetBeschriftung();
    }
}
