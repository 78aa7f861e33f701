using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Teigha.Geometry;
using ZalroZo.Engine.CoordinateSystems;
using ZalroZo.Engine.Interfaces;

namespace ZalroZo.Engine.Services
{
    /// <summary>
    /// Gibt den Befehlen die Dienste der offenen Zeichnung (<see cref="ApplicationCore.DocumentWorkspace"/>):
    /// Rasterbilder, erweiterte Daten, Koordinaten, vorläufige Grafik, registrierte Befehle. Die Zeichnungen des
    /// Studios haben kein Benutzerkoordinatensystem: ihre Koordinaten sind Weltkoordinaten, die aktive Ebene liegt
    /// bei Z = 0.
    /// </summary>
    public static class CadServiceAdapter
    {
        /// <summary>
        /// Die Höhe (Z) der aktiven Ebene der Zeichnung.
        /// </summary>
        public static double GetActiveZ()
        {
            return 0.0;
        }

        /// <summary>
        /// Der Punkt in Weltkoordinaten.
        /// </summary>
        public static Point3d ToWcsPoint(Point3d point)
        {
            return point;
        }

        /// <summary>
        /// Die Größe eines Bildpunkts in Weltkoordinaten.
        /// </summary>
        public static PointStep ToWcsPointStep(PointStep pointStep)
        {
            return pointStep;
        }

        /// <summary>
        /// Breite (X) und Höhe (Y) des Bildes in Bildpunkten, <c>null</c>, wenn es kein Bitmap ist.
        /// </summary>
        public static Point? GetBitmapSizeInPixels(ImageSource imageSource)
        {
            var bitmap = imageSource as BitmapSource;
            return bitmap != null ? new Point(bitmap.PixelWidth, bitmap.PixelHeight) : (Point?)null;
        }

        /// <summary>
        /// Lässt die Aktion die vorläufige Grafik des Besitzers in der Ansicht der offenen Zeichnung zeichnen.
        /// </summary>
        public static void SetTemporaryGraphicsOnView(Action<IDocumentWorkspace> drawAction, object temporaryGraphicsHandler = null)
        {
            drawAction(ApplicationCore.Current.DocumentWorkspace);
        }

        /// <summary>
        /// Zeigt das Bild der Datei als vorläufige Grafik in der Ansicht der Zeichnung. Die Zeichnungen hier haben
        /// keine Ansicht, die sie zeigt.
        /// </summary>
        public static void CreateAndViewTemporaryRasterImage(string name, string fileName)
        {
        }

        /// <summary>
        /// Führt den angemeldeten Befehl mit dem Namen aus und meldet, ob er ausgeführt wurde (nicht, wenn er
        /// abgebrochen wurde oder nicht angemeldet ist).
        /// </summary>
        public static void ExecuteRegEntityCommand(string name, Action<bool> executed)
        {
            var commandManager = ApplicationCore.Current.CommandManager;
            executed(commandManager.Commands.Any(command => string.Equals(command.Name, name, StringComparison.OrdinalIgnoreCase))
                && commandManager.ExecuteCommand(name));
        }

        /// <summary>
        /// Der Dienst für erweiterte Daten der offenen Zeichnung.
        /// </summary>
        public static IXDataService GetXDataService()
        {
            return ApplicationCore.Current.DocumentWorkspace.GetXDataService();
        }

        /// <summary>
        /// Der Dienst für Rasterbilder der offenen Zeichnung.
        /// </summary>
        public static IRasterService GetRasterService()
        {
            return ApplicationCore.Current.DocumentWorkspace.GetRasterService();
        }
    }
}
