using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Zeicheneinstellungen einer Zeichnung in ihrer CAD-Anwendung: Limiten, Raster, Fang, Linientypfaktor.
    /// </summary>
    public abstract class CadDocumentProperties
    {
        public abstract BoundingBox Limits { get; set; }

        public abstract double GridSpaceX { get; set; }

        public abstract double GridSpaceY { get; set; }

        public abstract double SnapSpaceX { get; set; }

        public abstract double SnapSpaceY { get; set; }

        public abstract bool SnapMode { get; set; }

        public abstract double LineTypeScale { get; set; }

        /// <summary>
        /// Gibt an, ob in der CAD-Anwendung gerade ein Befehl läuft.
        /// </summary>
        public abstract bool IsCommandActive { get; }

        /// <summary>
        /// Gibt an, ob Schraffuren mit ihrer Umgrenzung gezeichnet werden.
        /// </summary>
        public abstract bool DrawHatchBoundary { get; set; }
    }
}
