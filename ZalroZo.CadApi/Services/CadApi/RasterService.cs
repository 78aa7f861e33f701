using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CoordinateSystems;
using ZalroZo.Engine.Interfaces;

namespace ZalroZo.CadApi.Services.CadApi
{
    /// <summary>
    /// Fügt Rasterbilder in den Modellbereich einer Zeichnung ein und nimmt sie wieder heraus.
    /// </summary>
    public class RasterService : IRasterService
    {
        private readonly CadDocument _document;

        public RasterService(CadDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Fügt das Bild der Bilddatei (Bytes) unter dem Namen mit der linken unteren Ecke am Einfügepunkt ein; ein
        /// Bildpunkt ist so groß wie der erste Schritt der Liste. Die Zahl der Bildpunkte liest es aus der Bilddatei.
        /// </summary>
        public void ScheduleAddBitmap(string name, byte[] bytes, Point3d insertionPoint, List<PointStep> pointSteps)
        {
            int columns;
            int rows;
            using (var stream = new MemoryStream(bytes))
            using (var image = System.Drawing.Image.FromStream(stream))
            {
                columns = image.Width;
                rows = image.Height;
            }
            PointStep pointStep = pointSteps.FirstOrDefault();
            _document.ModelSpace.AddGraphicObject(new CadRasterImage(name, bytes, columns, rows)
            {
                InsertionPoint = insertionPoint,
                PixelWidth = pointStep.DStepX,
                PixelHeight = pointStep.DStepY
            });
        }

        /// <summary>
        /// Nimmt das unter dem Namen eingefügte Bild wieder aus dem Modellbereich.
        /// </summary>
        public void CancelAddBitmap(string name)
        {
            foreach (CadRasterImage image in _document.ModelSpace.GetGraphicObjects().OfType<CadRasterImage>().Where(image => image.Name == name))
            {
                _document.ModelSpace.Remove(image);
            }
        }
    }
}
