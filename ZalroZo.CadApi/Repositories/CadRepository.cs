using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.Repositories
{
    /// <summary>
    /// Basisklasse der Ablagen einer CAD-Anwendung (Layer, Linientypen, Textstile, Objekte, Blöcke).
    /// </summary>
    public abstract class CadRepository
    {
        /// <summary>
        /// Die CAD-Anwendung, deren Zeichnungen die Ablage bedient.
        /// </summary>
        public CadApplication BaseApplication { get; set; }
    }
}
