using System.Windows;
using ZalroZo.Haustechnik.Configuration;
using ZalroZo.CadApi;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Entities.Drawing
{
    [CadEntityRegistrationAttribute("ZeichnungsRahmen", "ZeichnungsRahmen")]
    public class ZeichnungsRahmenEntity : CadEntity
    {
        public ZeichnungsRahmenEntity()
            : base("ZeichnungsRahmen", "ZeichnungsRahmen")
        { }
    }

    /// <summary>Stellt einen Zeichnungsrahmen dar.</summary>
    public class ZeichnungsRahmenSymbol : CadSymbol<ZeichnungsRahmenEntity>
    {
        #region savety functions

        /// <summary>
        /// Navigator
        /// </summary>
        public static double GetNeededPaperWidth()
        {
            return 0;
        }

        /// <summary>
        /// Navigator
        /// </summary>
        public static double GetNeededPaperHeight()
        {
            return 0;
        }

        /// <summary>
        /// Recalculate Paper Width
        /// </summary>
        public static Rect RecalculateNeededPaperWidth(Rect rectInMM)
        {
            return default(Rect);
        }

        /// <summary>
        /// il punto di inserimento della testatina
        /// </summary>
        /// <returns>punto di inserimento</returns>
        public Point3d GetDrawingHeadBasePoint()
        {
            return default(Point3d);
        }

        /// <summary>
        /// Get the new inner border rect of zeichnungsRahmenEntity
        /// </summary>
        public Rect GetInnerBorderRect()
        {
            return default(Rect);
        }

        #endregion

        #region private fildes

        private Rect _rectPrintableAreaInMM;
        private double _plotScaleFactor;

        #endregion


        #region init

        /// <summary>
        /// Initializes a new instance of the <see cref="ZeichnungsRahmenSymbol"/> class.
        /// </summary>
        /// <param name="rectPrintableAreaInMM">
        /// Die Rechteck Abmessungen der wirklich bedruckbaren Fläche in Millimetern des gewählten Papiers.
        /// Das ZeichnungsRahmenSymbol int somit im Papierkoordinaten eingegeben!
        /// die Methode RecalculateNeededPaperWidth helft hier im Hauptzeichnung die passende Papiergröße 
        /// zu finden und das Verhaltnis Maßstabs zu den Papiergröße zu finden!
        /// </param>
        /// <param name="plotScaleFactor">Faktor des Druckmaßstabs</param>
        public ZeichnungsRahmenSymbol(Rect rectPrintableAreaInMM, double plotScaleFactor)
        {
            _rectPrintableAreaInMM = rectPrintableAreaInMM;
            _plotScaleFactor = plotScaleFactor;
        }

        #endregion
        #region public
        /// <summary>
        /// Creates the CAD object for this symbol.
        /// </summary>
        /// <returns>the zeichnungsrahmen block within zeichnungsKopf and zeichnungsRahmen Symbol</returns>
        protected override CadGraphicObject CreateCadObject()
        {
            return null;
        }

        # endregion

        #region private
        /// <summary>
        /// The method Build ZeichnungsRahmen for drawing Head and Zeichnungs Legend
        /// </summary>
        /// <returns>the draw border references with instence of TalrovelTexts</returns>
        private CadBlockReference BuildZeichnungsRahmen()
        {
            return null;
        }

        /// <summary>
        /// This methode created the polyline within two point required by ZeichnungsRahmenSymbol!
        /// </summary>
        /// <param name="rectInMM">dhe rectangle of polyline</param>
        /// <param name="color">the color of polyline</param>
        /// <returns>the polyline with the start point rectInMM.TopLeft und eventPoint rectInMM.BottomRight</returns>
        private CadPolyLine GetPolyLineFromRect(Rect rectInMM, CadColor color)
        {
            return null;
        }

        #endregion
    }
}
