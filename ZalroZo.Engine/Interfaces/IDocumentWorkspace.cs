using Teigha.Geometry;

namespace ZalroZo.Engine.Interfaces
{
    /// <summary>
    /// Der Arbeitsbereich der offenen Zeichnung, wie ihn der CAD-Anbieter dem Studio gibt: die Stelle unter der
    /// Maus, die Dienste für Rasterbilder und erweiterte Daten der aktiven Zeichnung und ihre Befehlszeile.
    /// </summary>
    public interface IDocumentWorkspace
    {
        /// <summary>
        /// Der Punkt der Zeichnung unter der Maus, wie ihn die Ansicht der Zeichnung zuletzt gemeldet hat.
        /// </summary>
        Point3d MousePoint { get; }

        IRasterService GetRasterService();

        IXDataService GetXDataService();

        /// <summary>
        /// Sendet einen Befehl an die Befehlszeile der aktiven Zeichnung.
        /// </summary>
        void SendCommand(string command);
    }
}
