namespace ZalroZo.Engine.CoordinateSystems
{
    /// <summary>
    /// Eine Zeile einer <see cref="PixelMatrix"/>: wie viele Bildpunkte sie hat und wie viele davon die Fläche
    /// nur zum Teil bedeckt.
    /// </summary>
    public class PixelLine
    {
        public PixelLine(int xLinePixelCount, int error)
        {
            XLinePixelCount = xLinePixelCount;
            Error = error;
        }

        public int XLinePixelCount { get; private set; }

        /// <summary>
        /// Die Zahl der Bildpunkte der Zeile, die über die Fläche hinausragen.
        /// </summary>
        public int Error { get; private set; }
    }
}
