namespace Talrovel.HSI
{
    /// <summary>
    /// Eine Heizfläche (Heizkörper oder Fußbodenheizung) mit den Angaben, aus denen
    /// die Symbolbibliothek ihr Symbol baut. Maße in Millimetern.
    /// </summary>
    public class HSISurface
    {
        #region Properties

        /// <summary>Die Kennung der Heizfläche, wird zur ID des Symbols.</summary>
        public string InternalID { get; set; }

        /// <summary>Der lesbare Name der Heizfläche.</summary>
        public string Description { get; set; }

        /// <summary>
        /// Die Bauart: panelradiator, radiator, convector, compactradiator, t6,
        /// bathroomradiator, floorheating_occupiedarea, floorheating_peripheralarea,
        /// floorheating_integratedarea.
        /// </summary>
        public string GraphicType { get; set; }

        /// <summary>Verlegeart der Aufenthaltszone einer Fußbodenheizung (meander oder bifilar).</summary>
        public string GraphicOccupiedArea { get; set; }

        /// <summary>Verlegeart der Randzone einer Fußbodenheizung (meander oder bifilar).</summary>
        public string GraphicPeripheralArea { get; set; }

        /// <summary>Baulänge</summary>
        public int GraphicLength { get; set; }

        /// <summary>Bauhöhe</summary>
        public int GraphicHeight { get; set; }

        /// <summary>Bautiefe</summary>
        public int GraphicDepth { get; set; }

        /// <summary>Anzahl der Glieder (Radiator)</summary>
        public int GraphicSegmentCount { get; set; }

        #endregion
    }
}
