using Teigha.Geometry;
using ZalroZo.EntityModel;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using System.Windows;

namespace ZalroZo.Haustechnik.Entities.Drawing
{
    public class ZeichnungsKopfSymbol : CadSymbol<ZeichnungsKopfEntity>
    {
        #region Constants

        private double _rowHeight;

        #endregion

        #region fields

        public readonly double Width;
        public readonly double Height;
        public const double ZeichnungsKopfWidthInMM = 187.5;
        public const double ZeichnungsKopfHeightInMM = 55.25;
        
        private double[] _subCol;
        private double[] _subRow;

        private double _mainCol1;
        private double _mainCol2;

        private double _scaleRow;
        private CadBlock _block;
        private Point3d _insertionPointBottomRight;
        private readonly double _factor;

        #endregion

        #region public

        #region garbage, dont use or delete

        /// <summary>
        /// reserve for the dimension of drawing logos in zeichnungskopf entity
        /// </summary>
        public double LogoHeight { get { return 0; } }

        /// <summary>
        /// reserve for the dimension of drawing logos in zeichnungskopf entity
        /// </summary>
        public double LogoWidth { get { return 0; } }

        /// <summary>
        /// reserver for the positiong of drawing logos in the drawing header entity
        /// </summary>
        /// <returns><see cref="Point3d"/></returns>
        public Point3d GetLogoCenterPoint()
        {
            return default(Point3d);
        }

        /// <summary>
        /// methode neede to calculate the paperHeight
        /// </summary>
        /// <param name="rectInMM">rectangle in mm</param>
        /// <param name="hasHeadAndLegend">is the header must be in the dada</param>
        public static Rect RecalculateNeededPaperWidth(Rect rectInMM, bool hasHeadAndLegend)
        {
            return default(Rect);
        }

        #endregion

        /// <summary>
        /// initialize new ZeichnungsKopfEntity
        /// </summary>
        /// <param name="insertionPointBottomRight"><see cref="Point3d"/> bottom right insertion point</param>
        /// <param name="plotScaleFactor">the finally scale by export</param>
        public ZeichnungsKopfSymbol(Point3d insertionPointBottomRight, double plotScaleFactor)
        {
            _rowHeight = 7;
            _subRow = new double[] { _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight };
            _subCol = new double[] { 28.75, 30, 18.75, 18.75, 18.75, 18.75 };
            _mainCol1 = 0;
            _mainCol2 = 0;
            _scaleRow = 6.25;
            _factor = 1;
            _insertionPointBottomRight = insertionPointBottomRight;
            Width = ZeichnungsKopfWidthInMM * _factor;
            Height = ZeichnungsKopfHeightInMM * _factor;
        }


        /// <summary>
        /// Creates the CAD object for this symbol.
        /// </summary>
        /// <returns>Always null in this scenario. Will be changed in a Future Release </returns>
        protected override CadGraphicObject CreateCadObject()
        {
            return null;
        }

        #endregion

        #region private

        /// <summary>
        /// this method created the distances of the tables and header row!
        /// </summary>
        private void CreateTableDistances()
        {
        }

        /// <summary>
        /// This methode created the zeiechnungkopf frame
        /// </summary>
        private void AddFrame()
        {
        }

        /// <summary>
        /// This Methode is creates all horizontal Lines
        /// </summary>
        private void AddHorizontalLines()
        {
        }

        /// <summary>
        /// This methode created all vertical lines!
        /// </summary>
        private void AddVerticalLines()
        {
        }

        /// <summary>
        /// this method draw the table of zeichnungskopf!
        /// </summary>
        private void AddLabels()
        {
        }

        /// <summary>
        /// Adds the attributes to the block (Attributes are needed in Vdraw for writing file information during export)
        /// This method declared the CAD-Attributes the methode AddTextBottomLeft declared the CADTextElement!
        /// </summary>
        private void AddAttributes()
        {
        }

        /// <summary>
        /// Add a line to block based by two points
        /// </summary>
        /// <param name="p1">Startpoint</param>
        /// <param name="p2">Endpoint</param>
        private void AddLine(Point3d p1, Point3d p2)
        {
        }

        /// <summary>
        /// Add a CAD-attribute to the block.
        /// </summary>
        /// <param name="tag">label of the attribute (tag)</param>
        /// <param name="value">value of the attribute</param>
        /// <param name="ptBottomLeft">absolute position in cad: is the bottom left position of the attribute</param>
        /// <param name="height"> is the scale of attribute</param>
        private void AddAttributeBottomLeft(string tag, string value, Point3d ptBottomLeft, double height = 3.5)
        {
        }

        /// <summary>
        /// Draw a text in zeichenungsKopfEntity
        /// </summary>
        /// <param name="text">Text to write</param>
        /// <param name="ptBottomLeft">position of the attribute</param>
        /// <param name="height">scale of text obs.:createt by zeichneungskopf symbol of deprecated!</param>
        private void AddTextBottomLeft(string text, Point3d ptBottomLeft, double height = ZeichnungsKopfEntity.NormHeight1Dot25)
        {
        }

        /// <summary>
        /// test method obs.: is deprecated!
        /// </summary>
        private void AddTextTopLeft(string text, Point3d ptBottomLeft,
                                    double height = ZeichnungsKopfEntity.NormHeight1Dot25)
        {
        }

        #endregion
    }
}
