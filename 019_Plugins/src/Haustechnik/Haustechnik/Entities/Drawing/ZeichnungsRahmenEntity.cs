using System;
using System.Windows;
using ZalroZo.Haustechnik.Configuration;
using ZalroZo.Haustechnik.LayerModel;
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
            // 187.5 + 20 + 5 = 212.5 mm: the head plus the binding margin and the right margin.
            return ZeichnungsKopfSymbol.ZeichnungsKopfWidthInMM + HeftrandInMM + RandInMM;
        }

        /// <summary>
        /// Navigator
        /// </summary>
        public static double GetNeededPaperHeight()
        {
            // 55.25 + 2 * 5 = 65.25 mm: the head plus the top and bottom margins.
            return ZeichnungsKopfSymbol.ZeichnungsKopfHeightInMM + 2 * RandInMM;
        }

        /// <summary>
        /// Recalculate Paper Width
        /// </summary>
        public static Rect RecalculateNeededPaperWidth(Rect rectInMM)
        {
            // Only enlarges and keeps the origin. For example, 200 x 150 becomes 212.5 x 150.
            return new Rect(rectInMM.X, rectInMM.Y, Math.Max(rectInMM.Width, GetNeededPaperWidth()), Math.Max(rectInMM.Height, GetNeededPaperHeight()));
        }

        /// <summary>
        /// il punto di inserimento della testatina
        /// </summary>
        /// <returns>punto di inserimento</returns>
        public Point3d GetDrawingHeadBasePoint()
        {
            // The head is drawn up and to the left of its insertion point, so it sits in the
            // lower-right corner of the inner frame.
            Rect innerBorder = GetInnerBorderRect();
            // Rect.Top ist der kleinste Y-Wert: in der Zeichnung der untere Rand.
            return new Point3d(innerBorder.Right, innerBorder.Top, 0);
        }

        /// <summary>
        /// Get the new inner border rect of zeichnungsRahmenEntity
        /// </summary>
        public Rect GetInnerBorderRect()
        {
            // A 20 mm margin on the left and 5 mm elsewhere. For example, (0, 0, 297, 210) gives
            // (20, 5, 272, 200). An area narrower than 25 or lower than 10 gives a negative size,
            // and Rect then throws ArgumentException.
            return new Rect(_rectPrintableAreaInMM.X + HeftrandInMM, _rectPrintableAreaInMM.Y + RandInMM,
                _rectPrintableAreaInMM.Width - HeftrandInMM - RandInMM, _rectPrintableAreaInMM.Height - 2 * RandInMM);
        }

        #endregion

        #region private fildes

        private Rect _rectPrintableAreaInMM;
        private double _plotScaleFactor;

        /// <summary>Der Heftrand links und der Rand an den anderen Seiten zwischen bedruckbarer Fläche und innerem Rahmen.</summary>
        private const double HeftrandInMM = 20;
        private const double RandInMM = 5;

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
            return BuildZeichnungsRahmen();
        }

        # endregion

        #region private
        /// <summary>
        /// The method Build ZeichnungsRahmen for drawing Head and Zeichnungs Legend
        /// </summary>
        /// <returns>the draw border references with instence of TalrovelTexts</returns>
        private CadBlockReference BuildZeichnungsRahmen()
        {
            // The geometry inside is in paper millimetres, based at the corner of the printable
            // area.
            var block = new CadBlock(new Point3d(_rectPrintableAreaInMM.X, _rectPrintableAreaInMM.Y, 0)) { Name = "ZeichnungsRahmen" };
            // ByLayer lets both frames take their colour from the layer set on the reference
            // below.
            block.Add(GetPolyLineFromRect(_rectPrintableAreaInMM, CadColor.ByLayer));
            block.Add(GetPolyLineFromRect(GetInnerBorderRect(), CadColor.ByLayer));
            // Because the head is nested in this block, it is scaled together with the frame.
            block.Add(new ZeichnungsKopfSymbol(GetDrawingHeadBasePoint(), _plotScaleFactor).CadBlockReference);
            // The reference is inserted at the block's own base point, so that corner stays fixed
            // and everything else is scaled by _plotScaleFactor.
            return new CadBlockReference(block, block.BasePoint)
            {
                Scale = _plotScaleFactor,
                LayerID = LogicalLayers.Instance[TalrovelLayerId.Zeichnungsrahmen].CadLayerID,
            };
        }

        /// <summary>
        /// This methode created the polyline within two point required by ZeichnungsRahmenSymbol!
        /// </summary>
        /// <param name="rectInMM">dhe rectangle of polyline</param>
        /// <param name="color">the color of polyline</param>
        /// <returns>the polyline with the start point rectInMM.TopLeft und eventPoint rectInMM.BottomRight</returns>
        private CadPolyLine GetPolyLineFromRect(Rect rectInMM, CadColor color)
        {
            return new CadPolyLine(new[]
            {
                new Point3d(rectInMM.Left, rectInMM.Top, 0), new Point3d(rectInMM.Right, rectInMM.Top, 0),
                new Point3d(rectInMM.Right, rectInMM.Bottom, 0), new Point3d(rectInMM.Left, rectInMM.Bottom, 0),
            }) { IsClosed = true, Color = color };
        }

        #endregion
    }
}
