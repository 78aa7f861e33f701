using System.Collections.Generic;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Fachdaten, die an einem Grafikobjekt hängen: das Objekt (die Entity), das es darstellt, und seine Anschlüsse.
    /// </summary>
    public interface IEntityMetadataProvider
    {
        /// <summary>
        /// Das Objekt, das das Grafikobjekt darstellt.
        /// </summary>
        object Entity { get; }

        /// <summary>
        /// Die Anschlüsse des Grafikobjekts.
        /// </summary>
        IEnumerable<ICadEntityConnection> Connections { get; }
    }

    /// <summary>
    /// Ein Anschluss eines Objekts der Zeichnung.
    /// </summary>
    public interface ICadEntityConnection
    {
        /// <summary>
        /// Die Id des Layers, auf dem die Leitung liegen muss, die an den Anschluss angeschlossen wird.
        /// </summary>
        string INeedLayerID { get; }
    }
}
