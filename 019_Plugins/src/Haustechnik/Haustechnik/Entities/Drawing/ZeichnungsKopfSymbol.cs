using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.EntityModel;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using System.Windows;
using ZalroZo.Haustechnik.Configuration;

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

        /// <summary>
        /// Die Felder der Tabelle je Spaltenpaar (Beschriftung, Wert) von oben nach unten: die Tags ihrer Attribute,
        /// die zugleich ihre Beschriftung sind.
        /// </summary>
        private static readonly string[][] _felder =
        {
            new[] { "Firma", "Benennung", "Zeichnungsnummer", "Dateiname" },
            new[] { "Datum", "Bearbeiter" },
            new[] { "Massstab", "Blatt" },
        };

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
            // Rows below the scale row, each 7 high. Only seven fit: 6.25 + 7 * 7 = 55.25 =
            // Height. GetFelder and the logo rows use _rowHeight rather than these entries, so
            // both must stay equal or labels drift out of their cells.
            _subRow = new double[] { _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight, _rowHeight };
            // Three pairs of label and value columns summing to 133.75. The remaining 53.75 of the
            // 187.5 width is the logo area at the left.
            _subCol = new double[] { 28.75, 30, 18.75, 18.75, 18.75, 18.75 };
            _mainCol1 = 0;
            _mainCol2 = 0;
            // Height of the bottom strip below the first horizontal line. No vertical line divides
            // this strip inside the table.
            _scaleRow = 6.25;
            _factor = 1;
            _insertionPointBottomRight = insertionPointBottomRight;
            Width = ZeichnungsKopfWidthInMM * _factor;
            Height = ZeichnungsKopfHeightInMM * _factor;
        }


        /// <summary>
        /// Creates the CAD object for this symbol.
        /// </summary>
        /// <returns>the reference of the zeichnungskopf block, its bottom right corner at the insertion point</returns>
        protected override CadGraphicObject CreateCadObject()
        {
            // A fresh block on every call, so each created object gets its own geometry. The block
            // must exist before the Add methods below, which write into _block.
            _block = new CadBlock(_insertionPointBottomRight) { Name = "ZeichnungsKopf" };
            // Must run before the lines and fields, which all read _mainCol2.
            CreateTableDistances();
            AddFrame();
            AddHorizontalLines();
            AddVerticalLines();
            AddLabels();
            AddAttributes();
            return new CadBlockReference(_block, _insertionPointBottomRight);
        }

        #endregion

        #region private

        /// <summary>
        /// this method created the distances of the tables and header row!
        /// </summary>
        private void CreateTableDistances()
        {
            // 133.75 * 1 = 133.75 for the table, leaving 187.5 - 133.75 = 53.75 for the logo area.
            _mainCol2 = _subCol.Sum() * _factor;
            _mainCol1 = Width - _mainCol2;
        }

        /// <summary>
        /// This methode created the zeiechnungkopf frame
        /// </summary>
        private void AddFrame()
        {
            Point3d bottomRight = _insertionPointBottomRight;
            _block.Add(new CadPolyLine(new[]
            {
                bottomRight, new Point3d(bottomRight.X, bottomRight.Y + Height, 0),
                new Point3d(bottomRight.X - Width, bottomRight.Y + Height, 0), new Point3d(bottomRight.X - Width, bottomRight.Y, 0),
            }) { IsClosed = true });
        }

        /// <summary>
        /// This Methode is creates all horizontal Lines
        /// </summary>
        private void AddHorizontalLines()
        {
            double left = _insertionPointBottomRight.X - _mainCol2;
            double y = _scaleRow * _factor;
            // The loop stops once y reaches Height, because the frame already draws the top edge.
            // If Height grows past _scaleRow plus the sum of _subRow, indexing runs off the array
            // and throws.
            for (int row = 0; y < Height; y += _subRow[row++] * _factor)
            {
                // Lines span only the table, not the logo area at the left.
                AddLine(new Point3d(left, _insertionPointBottomRight.Y + y, 0), new Point3d(_insertionPointBottomRight.X, _insertionPointBottomRight.Y + y, 0));
            }
        }

        /// <summary>
        /// This methode created all vertical lines!
        /// </summary>
        private void AddVerticalLines()
        {
            double x = _insertionPointBottomRight.X - _mainCol2;
            double bottom = _insertionPointBottomRight.Y;
            double top = bottom + Height;
            // This full-height line separates the logo area from the table.
            AddLine(new Point3d(x, bottom, 0), new Point3d(x, top, 0));
            // The last column's right edge is the frame itself, so its line is skipped.
            foreach (double col in _subCol.Take(_subCol.Length - 1))
            {
                x += col * _factor;
                AddLine(new Point3d(x, bottom + _scaleRow * _factor, 0), new Point3d(x, top, 0));
            }
        }

        /// <summary>
        /// this method draw the table of zeichnungskopf!
        /// </summary>
        private void AddLabels()
        {
            foreach (Tuple<string, Point3d, Point3d> feld in GetFelder())
            {
                AddTextBottomLeft(feld.Item1, feld.Item2 + new Vector3d(_factor, _factor, 0));
            }
            LogoConfigurationSection logo = LogoConfigurationSection.Default;
            string[] logoZeilen = { logo.TextLogo1, logo.TextLogo2, logo.TextLogo3 };
            for (int i = 0; i < logoZeilen.Length; i++)
            {
                // Logo row i sits 1 unit inside the top-left corner, one row lower per line. For
                // example, i = 0 gives y = bottom + 55.25 - 7 + 1 = bottom + 49.25.
                AddTextBottomLeft(logoZeilen[i], new Point3d(_insertionPointBottomRight.X - Width + _factor, _insertionPointBottomRight.Y + Height - (i + 1) * _rowHeight * _factor + _factor, 0), 3.5);
            }
        }

        /// <summary>
        /// Adds the attributes to the block (Attributes are needed in Vdraw for writing file information during export)
        /// This method declared the CAD-Attributes the methode AddTextBottomLeft declared the CADTextElement!
        /// </summary>
        private void AddAttributes()
        {
            foreach (Tuple<string, Point3d, Point3d> feld in GetFelder())
            {
                // Placed in the value cell to the right of each label and inset by 1 unit like the
                // label text. Only the tag is set here.
                AddAttributeBottomLeft(feld.Item1, string.Empty, feld.Item3 + new Vector3d(_factor, _factor, 0));
            }
        }

        /// <summary>
        /// The fields of the table (<see cref="_felder"/>): the tag, the bottom left corner of the cell of its label and that of its value.
        /// </summary>
        private IEnumerable<Tuple<string, Point3d, Point3d>> GetFelder()
        {
            double x = _insertionPointBottomRight.X - _mainCol2;
            // Each pair needs two entries in _subCol (label, value), so _felder may have at most
            // _subCol.Length / 2 pairs.
            for (int pair = 0; pair < _felder.Length; pair++)
            {
                for (int row = 0; row < _felder[pair].Length; row++)
                {
                    // Row 0 is the top row. Its bottom lies at 55.25 - 7 = 48.25 above the head's
                    // bottom edge.
                    double y = _insertionPointBottomRight.Y + Height - (row + 1) * _rowHeight * _factor;
                    yield return Tuple.Create(_felder[pair][row], new Point3d(x, y, 0), new Point3d(x + _subCol[2 * pair] * _factor, y, 0));
                }
                // Moves to the next pair. For example, pair 1 starts 28.75 + 30 = 58.75 right of
                // the table's left edge, and its value cell starts 18.75 further right.
                x += (_subCol[2 * pair] + _subCol[2 * pair + 1]) * _factor;
            }
        }

        /// <summary>
        /// Add a line to block based by two points
        /// </summary>
        /// <param name="p1">Startpoint</param>
        /// <param name="p2">Endpoint</param>
        private void AddLine(Point3d p1, Point3d p2)
        {
            _block.Add(new CadLine(p1, p2));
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
            _block.Add(new CadAttribute(tag, value) { Position = ptBottomLeft, Height = height });
        }

        /// <summary>
        /// Draw a text in zeichenungsKopfEntity
        /// </summary>
        /// <param name="text">Text to write</param>
        /// <param name="ptBottomLeft">position of the attribute</param>
        /// <param name="height">scale of text obs.:createt by zeichneungskopf symbol of deprecated!</param>
        private void AddTextBottomLeft(string text, Point3d ptBottomLeft, double height = ZeichnungsKopfEntity.NormHeight1Dot25)
        {
            _block.Add(new CadText(ptBottomLeft, height, text));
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
