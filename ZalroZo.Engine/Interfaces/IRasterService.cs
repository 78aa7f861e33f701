using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.Engine.CoordinateSystems;

namespace ZalroZo.Engine.Interfaces
{
    /// <summary>
    /// Fügt Rasterbilder in die aktive Zeichnung ein; ein Befehl, der abgebrochen wird, nimmt sie wieder heraus.
    /// </summary>
    public interface IRasterService
    {
        /// <summary>
        /// Fügt das Bild (die Bytes einer Bilddatei) unter dem Namen am Einfügepunkt ein; ein Bildpunkt ist so
        /// groß wie der erste Schritt der Liste.
        /// </summary>
        void ScheduleAddBitmap(string name, byte[] bytes, Point3d insertionPoint, List<PointStep> pointSteps);

        /// <summary>
        /// Nimmt das unter dem Namen eingefügte Bild wieder aus der Zeichnung.
        /// </summary>
        void CancelAddBitmap(string name);
    }
}
