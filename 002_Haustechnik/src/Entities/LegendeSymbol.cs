/*
 * Draws a legend table for the pipe network into a frame. Each LegendeItem is one cell: a block
 * reference with LAYER, DIN, DN and HOEHE attributes, optionally holding a symbol block that is
 * scaled to fit the cell. LegendeSymbol builds one item per RohrsegmentEntity layer name and one
 * per distinct RohrnetzEntity "Layer" value. It sizes a grid from the frame and the configured
 * maximum row height and column width, then fills the grid column by column. Each cell gets a
 * separator line, the symbol reference and a text label. With no items, nothing is drawn or added
 * to the drawing.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;

using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using Teigha.DatabaseServices;
using Teigha.Colors;
// ReSharper disable once RedundantUsingDirective
using Teigha.Runtime;
using Point3d = Teigha.Geometry.Point3d;

using BeschriftungResources = ZalroZo.Haustechnik.Beschriftung.Properties.Resources;
using ZalroZo.Haustechnik.Configuration;

namespace ZalroZo.Haustechnik.Beschriftung.Entities
{
    public class LegendeItem
    {
        private string _symbolName;

        /// <summary>
        /// This never returns null; an unset name reads as "".
        /// </summary>
        public String SymbolName
        {
            get => _symbolName ?? "";
            set => _symbolName = value;
        }

        private int _anzahl;
        /// <summary>
        /// A count of 0, including the unset default, reads as 1.
        /// </summary>
        public int Anzahl
        {
            get => _anzahl != 0 ? _anzahl : 1;
            set => _anzahl = value;
        }

        private CadBlock _block;
        public CadBlock CadBlock
        {
            get => _block;
            set => _block = value;
        }

        private CadBlockReference _blockRef;
        /// <summary>
        /// Each read writes the current row height into the HOEHE attribute. Before SetScaledSymbol
        /// runs, that value is 0.
        /// </summary>
        public CadBlockReference CadBlockRef
        {
            get
            {
                _blockRef?.SetAttributeProperty("HOEHE", _zeilenhoehe.ToString());
                return _blockRef;
            }
            set => _blockRef = value;
        }

        private double _zeilenhoehe;

        private double _spaltenbreiteSymbol;

        /// <summary>
        /// The sizes are stored before the early return, so HOEHE and IsHochkant see them even when
        /// no scaling happens. Items without a symbol block, such as the LAYERLINE rows, are never
        /// scaled.
        /// </summary>
        public void SetScaledSymbol(double zeilenhoehe, double spaltenbreiteSymbol)
        {
            _zeilenhoehe = zeilenhoehe;
            _spaltenbreiteSymbol = spaltenbreiteSymbol;
            if (spaltenbreiteSymbol - 2 <= 0 || _block == null)
                return;
            var skalierungsfaktor = GetSkalierungsfaktor();
            _blockRef.Scale = skalierungsfaktor;
            _blockRef.SetAttributeProperty("idRoutine", "SkaliereLegendenItem");
            _blockRef.SetAttributeProperty("Spaltenbreite", spaltenbreiteSymbol.ToString());
            _blockRef.SetAttributeProperty("Zeilenhoehe", zeilenhoehe.ToString());
        }

        /// <summary>
        /// Returns the smallest of four fits for the cell. For example, in the first branch with
        /// column 20, row 12 and block width 10, the width fit is GetValue(18, 0.4, 10) = 1.728.
        /// The row-based fit is GetValue(10, 0.4, 10) = 0.96, and min(min(18, 12)/10, 1.728) = 1.2.
        /// The result is min(1.2, min(1.2, 0.96)) = 0.96.
        /// </summary>
        private double GetSkalierungsfaktor()
        {
            var boundingbox = _block.GetBoundingBox();
            if (boundingbox.Top - boundingbox.Bottom > 0.1)
            {
                //Querformat
                var spaltenbreite = _spaltenbreiteSymbol;
                var breiteBasedOnHoehe = _zeilenhoehe;
                var begrenzungsfaktor = 0.4;
                var skalierungsfaktorBreite = GetValue((spaltenbreite - 2), begrenzungsfaktor, (boundingbox.Right - boundingbox.Left));
                var skalierungsfaktorBreiteHoehe = GetValue(breiteBasedOnHoehe - 2, begrenzungsfaktor, (boundingbox.Right - boundingbox.Left));
                var skalierungsfaktor = Math.Min(Math.Min((spaltenbreite - 2), breiteBasedOnHoehe) / (boundingbox.Right - boundingbox.Left),
                    skalierungsfaktorBreite);
                var skalierungsfaktorHoehe = Math.Min(breiteBasedOnHoehe / (boundingbox.Right - boundingbox.Left), skalierungsfaktorBreiteHoehe);
                return Math.Min(skalierungsfaktor, skalierungsfaktorHoehe);
            }
            else
            {
                var hoehe = _zeilenhoehe;
                var spaltenbreite = _spaltenbreiteSymbol;
                // For flat blocks, the column width is turned into an equivalent height at a ratio
                // of 20:18. A margin factor of 0.9 is used here, where the upright case uses 0.4.
                var hoeheBasedOnBreite = spaltenbreite * 20.0 / 18.0;
                var begrenzungsfaktor = 0.9;
                var skalierungsfaktorHoehe = GetValue((hoehe - 2), begrenzungsfaktor,
                    (boundingbox.Top - boundingbox.Bottom));
                var skalierungsfaktorHoeheBreite = GetValue(hoeheBasedOnBreite - 2, begrenzungsfaktor,
                    (boundingbox.Top - boundingbox.Bottom));
                var skalierungsfaktor =
                    Math.Min(Math.Min((hoehe - 2), hoeheBasedOnBreite) / (boundingbox.Top - boundingbox.Bottom), skalierungsfaktorHoehe);
                var skalierungsfaktorBreite = Math.Min((hoehe - 2) / (boundingbox.Top - boundingbox.Bottom), skalierungsfaktorHoeheBreite);
                return Math.Min(skalierungsfaktor, skalierungsfaktorBreite);
            }
        }

        /// <summary>
        /// This equals mass/width × (1 − factor/width), so narrower bounding boxes lose a larger
        /// share to the margin.
        /// </summary>
        private double GetValue(double mass, double begrenzungsfaktor, double boundingBoxBreite)
        {
            return (mass - begrenzungsfaktor*(mass/boundingBoxBreite)) / boundingBoxBreite;
        }

        /// <summary>
        /// A cell counts as upright when its usable width is under 0.9 times its usable height,
        /// each after subtracting 2. For example, width 10 and height 14 give 8/12 ≈ 0.67, which is
        /// upright.
        /// </summary>
        public Boolean IsHochkant => ((_spaltenbreiteSymbol - 2) / (_zeilenhoehe - 2)) < 0.9;
    }

    public class LegendeSymbol : CadSymbol<LegendeEntity>
    {
        private readonly CadDocument _cadDocument;
        private readonly CadDocumentEntities _entityRepository;

        private readonly BoundingBox _frame;
        private List<LegendeItem> _legendeItems;

        private double _skalierungsfaktorCadBlockReferenceLegende;
        private double _skalierungsfaktorSchrift;

        private int _spaltenanzahl;
        private double _spaltenbreite;
        private int _zeilenanzahl;
        private double _zeilenhoehe;

        public bool HasLegendeItems { get; private set; }

        /// <summary>
        /// The items are built here while the row height is still 0. BestimmeZeilenUndSpaltenanzahl
        /// rebuilds them later with the real height.
        /// </summary>
        public LegendeSymbol(CadDocument cadDocument, BoundingBox frame, double boundingBoxScaleFactor) : base(cadDocument)
        {
            _cadDocument = cadDocument;
            _entityRepository = _cadDocument.Entities;
            _frame = frame;
            SetLegendeItems();
        }

        /// <summary>
        /// The query is deferred, so each call to SetLegendeItems reads the document again. Segment
        /// rows use the layer id as their LAYER value and draw a layer line. Network rows use the
        /// grouped "Layer" value, count the entities in the group, and take DN, DIN suffix and
        /// geometry from the first entity of the group.
        /// </summary>
        private IEnumerable<LegendeItem> AddRohrLayersToLegendeDaten()
        {
            var unfilteredRohrnetzEntities = _entityRepository.Find<RohrnetzBaseEntity>().ToArray();
            var rohrsegmentEntitiesLayers =
                from item in unfilteredRohrnetzEntities.OfType<RohrsegmentEntity>()
                group item by item.Layer.Name
                into g
                orderby g.Key
                select new KeyValuePair<string, string>(
                    g.First().LayerID,
                    g.Key.Contains("<null-layer>") ? LogicalLayers.Rohrnetztechnik.ToString() : g.First().Layer.Name + " - " + g.First().Layer.Description);

            var rohrnetzEntitiesLayers =
                from item in unfilteredRohrnetzEntities.OfType<RohrnetzEntity>()
                group item by item.GetValueString("Layer")
                into g
                orderby ((CadEntity)g.First()).Layer.Name
                select g;

            return
                rohrsegmentEntitiesLayers.Select(
                    (group, i) => new LegendeItem
                    {
                        SymbolName = "LAYERLINE",
                        Anzahl = 1,
                        CadBlockRef = new CadBlockReference(
                            new CadLayerReference(group.Key), 1.0, 0.0,
                            new CadAttributeList
                            {
                                new CadAttribute("LAYER", group.Key),
                                new CadAttribute("DIN", ""),
                                new CadAttribute("DN", ""),
                                new CadAttribute("HOEHE", _zeilenhoehe.ToString())
                            })
                    }).Concat(
                rohrnetzEntitiesLayers
                    .Select(g => new LegendeItem
                    {
                        SymbolName = "SYMBOLDINDN",
                        Anzahl = g.Count(),
                        CadBlockRef = new CadBlockReference(
                            new CadLayerReference(LogicalLayers.Rohrnetztechnik.ToString()),
                            1.0, 0.0,
                            new CadAttributeList
                            {
                                new CadAttribute("LAYER", g.Key),
                                new CadAttribute("DIN", DinSuffix(g.First())),
                                new CadAttribute("DN", g.First().DN),
                                new CadAttribute("HOEHE", _zeilenhoehe.ToString())
                            }),
                        CadBlock = g.First().GeometricRepresentation
                    })
                );
        }

        /// <summary>
        /// Takes the configured maxima plus 2 as the minimum cell size. It then truncates the cell
        /// count, keeps at least one, and stretches the cells to fill the frame exactly. For
        /// example, height 50 with a maximum of 10 gives 4 rows of 12.5. The items and scale
        /// factors are rebuilt afterwards because they depend on these sizes.
        /// </summary>
        private void BestimmeZeilenUndSpaltenanzahl()
        {
            var zeilenhoehe = MinMaxDefaults.GetMinMaxDefaults("legende", "zeilenhoehe")[1] + 2.0;
            var spaltenbreiteSymbol = MinMaxDefaults.GetMinMaxDefaults("legende", "spaltenbreite")[1] + 2.0;
            _zeilenanzahl = Math.Max(1, (int)(Math.Truncate(_frame.Height / zeilenhoehe)));
            _zeilenhoehe = _frame.Height / _zeilenanzahl;//Da Abgeschnitten wurde, ist das untere Postion jetzt um einpaar ein wenig höher anstatt im Rechteck
            _spaltenanzahl = Math.Max(1, (int)(Math.Truncate(_frame.Width / spaltenbreiteSymbol)));
            _spaltenbreite = _frame.Width / _spaltenanzahl;//Da Abgeschnitten wurde, ist das untere Postion jetzt um einpaar ein wenig höher anstatt im Rechteck
            _spaltenanzahl -= 1;//Die Kopfspalte wird hier nicht mitgezählt, deswegen -1
            SetLegendeItems();
            SetSkalierungsfaktorCadBlockReferenceLegende(_frame);
        }

        protected override CadGraphicObject CreateCadObject()
        {
            var legendeBlock = new CadBlock();//um als Referenz zu speichern
            // An empty block is still returned, so the symbol always yields a graphic object.
            if (!HasLegendeItems)
                return legendeBlock;

            var tmporaryBoundingBox = new BoundingBox
            {
                Left = _frame.Left,
                Right = _frame.Right,
                Top = _frame.Top,
                Bottom = _frame.Bottom
            };
            // The grid must be sized before the table extent below is derived from it.
            BestimmeZeilenUndSpaltenanzahl();
            tmporaryBoundingBox.Bottom = _frame.Top - _zeilenanzahl * _zeilenhoehe;
            tmporaryBoundingBox.Right = _frame.Left + _spaltenanzahl * _spaltenbreite + _spaltenbreite;//zweites +_spaltenbreite wegen Kopfspalte

            CreateLegendeTabelle(legendeBlock, tmporaryBoundingBox, _spaltenanzahl, _zeilenanzahl, _spaltenbreite);
            return legendeBlock;
        }

        /// <summary>
        /// Fills the grid column by column, from the head column through spaltenanzahl, and each
        /// column from the top row down. Items beyond rows × (spaltenanzahl + 1) cells are not
        /// drawn. The break ends only the inner loop, but every later column then breaks at once.
        /// </summary>
        private void CreateLegendeTabelle(CadBlock legendeBlock, BoundingBox tmporaryBoundingBox, int spaltenanzahl, int zeilenanzahl, double spaltenbreiteSymbol)
        {
            var punktCounter = 0;
            for (var i = 0; i <= spaltenanzahl; i++)
            {
                for (var j = 0; j < zeilenanzahl; j++)
                {
                    if (punktCounter >= _legendeItems.Count) break;
                    var einfuegepunkt = GetEinfuegepunktSymbol(tmporaryBoundingBox, j, i);
                    InsertSymbolAndText(legendeBlock, spaltenbreiteSymbol, punktCounter, einfuegepunkt);
                    punktCounter++;
                }
            }
        }

        /// <summary>
        /// Reads the text height from the user's configuration file on every call.
        /// </summary>
        private double GetCadTextHeight()
        {
            var drawingSetting = new TextDrawingSetting();
            TextDrawingEntitiesConfigurationFile.Instance.LoadFromUserAppDataSetting(TextDrawingEntitiesConfigurationFile.GetConfigurationFilePath(), drawingSetting);
            return drawingSetting.TextHöhe;
        }

        /// <summary>
        /// The sequence is lazy, so each enumeration creates new CadText objects. Each text shows
        /// the LAYER attribute or, failing that, the symbol name.
        /// </summary>
        private IEnumerable<CadText> GetCadTexts()
        {
            var textHeightScaled = GetCadTextHeight() * _skalierungsfaktorSchrift;
            foreach (var item in _legendeItems)
            {
                var cadText = new CadText(item.CadBlockRef.Attributes["LAYER"]?.Text ?? item.SymbolName, new Point3d(0.3, 0, 0), textHeightScaled, StaticTextStyle.Legende)
                {
                    CadParagraph = new CadParagraph(new Point3d(0, 0, 0), CadText.Horizontal.Left, CadText.Vertical.Middle)
                };
                yield return cadText;
            }
        }

        /// <summary>
        /// Returns the lower-left corner of the cell, with rows counted from the top. For example,
        /// row 0 and column 1 with width 33.3, height 12.5 and frame top-left (0,50) give (33.3,
        /// 37.5).
        /// </summary>
        private Point3d GetEinfuegepunktSymbol(BoundingBox tmporaryBoundingBox, int zeilenNr, int spaltenNr)
        {
            return new Point3d(tmporaryBoundingBox.Left + (spaltenNr * _spaltenbreite), tmporaryBoundingBox.Top - ((zeilenNr + 1) * _zeilenhoehe), 0);
        }

        private double GetMaxLengthCadText()
        {
            var textHeightScaled = GetCadTextHeight() * _skalierungsfaktorSchrift;
            return (from cadText in GetCadTexts().ToArray()
                    from internalCadText in cadText.GetAllInternalCadTexts().ToArray()
                    let filterParameter = new CadTextFilterParameter
                    {
                        CalculateBreak = false,
                        Direction = CadBlock.Rotation.Angle0,
                        TextHeight = textHeightScaled,
                        PossibleSpace = default(double),
                        InverseColor = false
                    }
                    select internalCadText.GetLength(filterParameter)).Concat(new[] { 0.0 }).Max();
        }

        private IEnumerable<KeyValuePair<string, string>> GetRohrLayers()
        {
            var unfilteredRohrnetzEntities = _entityRepository.Find<RohrnetzBaseEntity>().ToArray();
            var rohrsegmentEntitiesLayers = from item in unfilteredRohrnetzEntities.OfType<RohrsegmentEntity>()
                                            group item by item.Layer.Name into g
                                            orderby g.Key
                                            select new KeyValuePair<string, string>(g.First().LayerID, g.Key.Contains("<null-layer>") ? LogicalLayers.Rohrnetztechnik.ToString() : g.First().Layer.Name + " - " + g.First().Layer.Description);
            var rohrnetzEntitiesLayers = from item in unfilteredRohrnetzEntities.OfType<RohrnetzEntity>()
                                         group item by item.GetValueString("Layer") into g
                                         orderby ((CadEntity)g.First()).Layer.Name
                                         select new KeyValuePair<string, string>(g.First().LayerID, g.Key.Contains("<null-layer>") ? LogicalLayers.Rohrnetztechnik.ToString() : ((CadEntity)g.First()).Layer.Name + " - " + ((CadEntity)g.First()).Layer.Description);

            return rohrsegmentEntitiesLayers.Concat(rohrnetzEntitiesLayers);
        }

        private int GetSpaltenanzahl(BoundingBox tmporaryBoundingBox)
        {
            var textHeightScaled = GetCadTextHeight() * _skalierungsfaktorSchrift;
            return (int)Math.Ceiling(GetMaxLengthCadText() / ((tmporaryBoundingBox.Width / 2.0) - (4 * textHeightScaled)));
        }

        /// <summary>
        /// This shift moves the text so that the rightmost attribute box of the item ends at half
        /// the column width.
        /// </summary>
        private Vector3d GetVerschiebungsvektor(double spaltenbreiteSymbol, int punktCounter)
        {

            return new Vector3d((spaltenbreiteSymbol / 2) - _legendeItems[punktCounter].CadBlockRef.Attributes.Max(x => x.GetBoundingBox().Right), 0, 0);
        }

        private double GetZeilenhoehe(BoundingBox temporaryBoundingBox)
        {
            return (int)Math.Ceiling((temporaryBoundingBox.Width / 2) / _legendeItems.Max(x => x.CadBlockRef.Attributes.Max(y => y.GetBoundingBox().Right)));
        }

        private void InsertSymbolAndText(CadBlock legendeBlock, double spaltenbreiteSymbol, int punktCounter, Point3d einfuegepunkt)
        {
            // Upright items are laid out at Angle90ccw; all others at Angle0.
            var direction = _legendeItems[punktCounter].IsHochkant ? CadBlock.Rotation.Angle90ccw : CadBlock.Rotation.Angle0;
            var trennPt = direction == CadBlock.Rotation.Angle0 ? einfuegepunkt.X + (spaltenbreiteSymbol / 2) : einfuegepunkt.Y + (_zeilenhoehe / 2);
            var kopfSpaltenTrennungsLinie = new CadLine(new Point3d(trennPt, einfuegepunkt.Y + _zeilenhoehe, 0), new Point3d(trennPt, einfuegepunkt.Y, 0)) { LayerID = LayerId };
            legendeBlock.AddCadObject(kopfSpaltenTrennungsLinie);

            // Scaling must come before CadBlockRef is read, because that getter writes HOEHE from
            // the row height set here.
            _legendeItems[punktCounter].SetScaledSymbol(_zeilenhoehe, spaltenbreiteSymbol);

            legendeBlock.AddCadObject(_legendeItems[punktCounter].CadBlockRef as CadGraphicObject, einfuegepunkt);

            // ElementAt walks the lazy sequence, so this builds fresh texts up to this index and
            // keeps only the last one.
            var cadText = GetCadTexts().ElementAt(punktCounter);
            cadText.MoveLinearAutoAlignmentAwareX(GetVerschiebungsvektor(spaltenbreiteSymbol, punktCounter));
            // The text sits 0.5 to the right of the symbol column and is centred on the row by
            // half the unscaled text height.
            legendeBlock.AddCadObject(cadText, einfuegepunkt + new Vector3d(spaltenbreiteSymbol + 0.5, (+_zeilenhoehe / 2) - (GetCadTextHeight() / 2), 0));
        }

        private void SetLegendeItems()
        {
            // Items without a block reference are dropped, and HasLegendeItems then decides
            // whether anything is drawn.
            _legendeItems = (from item in AddRohrLayersToLegendeDaten()
                             where item.CadBlockRef != null
                             select item).ToList();
            HasLegendeItems = _legendeItems.Any();
        }

        private string DinSuffix(RohrnetzEntity item)
        {
            // A missing DIN suffix attribute becomes an empty string.
            var value = item.DetailAttributes.Get(AttributNames.DINSuffix);
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Derives the symbol scale from the cell size and the configured text height, then the
        /// font scale from the configured maximum text size. For example, text 2.5, row 12.5 and
        /// column 33.33 give 0.3·33.33/((33.33 − 2.5)/5) ≈ 1.62. Because 1.62·12.5 exceeds
        /// 0.7·(12.5 − 1.2) = 7.91, the factor is capped at 7.91/12.5 ≈ 0.633.
        /// </summary>
        private void SetSkalierungsfaktorCadBlockReferenceLegende(BoundingBox boundingbox)
        {
            if (!HasLegendeItems)
                return;
            var textHeightScaled = GetCadTextHeight();
            var zeilenhoehe = boundingbox.Height / _zeilenanzahl;
            var zeilenhoeheMinus4Textlaenge = zeilenhoehe - 4 * textHeightScaled;
            var spaltenbreite = boundingbox.Width / (_spaltenanzahl + 1);
            _skalierungsfaktorCadBlockReferenceLegende = 0.3 * spaltenbreite / ((spaltenbreite - zeilenhoeheMinus4Textlaenge) / 5.0);
            if (zeilenhoehe != 0.0 && _skalierungsfaktorCadBlockReferenceLegende * zeilenhoehe > (zeilenhoehe - 1.2) * 0.7)
                _skalierungsfaktorCadBlockReferenceLegende = (zeilenhoehe - 1.2) * 0.7 / zeilenhoehe;
            var maxAndMinTextHeight = TextDrawingEntitiesConfigurationFile.Instance.GetMinMaxFromConfigurationFileSetting("Schriftgroeße");
            var mindestSchrift = (2.0 / 5) * textHeightScaled / maxAndMinTextHeight[1];
            var mindestSymbol = (3.0 / 5) * spaltenbreite / (spaltenbreite - maxAndMinTextHeight[1]);
            _skalierungsfaktorSchrift = 1.0;
            var flagPrüfeHOrW = false;
            // Only a small minimum font ratio adjusts the symbol scale. The font scale is then set
            // relative to the symbol scale as it stands before the orientation check below.
            if (mindestSchrift < 0.95)
            {
                if (mindestSymbol > _skalierungsfaktorCadBlockReferenceLegende && mindestSymbol < 1.1 && _skalierungsfaktorCadBlockReferenceLegende >= 0.76)
                    _skalierungsfaktorCadBlockReferenceLegende = mindestSymbol;
                else if (mindestSymbol >= 1.1)
                    _skalierungsfaktorCadBlockReferenceLegende = 1.1;
                else if (_skalierungsfaktorCadBlockReferenceLegende < 0.76)
                    flagPrüfeHOrW = true;
                _skalierungsfaktorSchrift = mindestSchrift / _skalierungsfaktorCadBlockReferenceLegende;
            }
            // When the symbol scale was below 0.76, it is recomputed from the shorter cell side
            // and limited to 1.1.
            if (flagPrüfeHOrW)
            {
                if (spaltenbreite < zeilenhoehe)
                    _skalierungsfaktorCadBlockReferenceLegende = (3.0 / 5) * spaltenbreite / (spaltenbreite - maxAndMinTextHeight[1]);
                else
                    _skalierungsfaktorCadBlockReferenceLegende = (3.0 / 5) * zeilenhoehe / (zeilenhoehe - maxAndMinTextHeight[1]);
                if (_skalierungsfaktorCadBlockReferenceLegende > 1.1)
                    _skalierungsfaktorCadBlockReferenceLegende = 1.1;
            }
            // The font scale never enlarges the configured text height.
            if (_skalierungsfaktorSchrift > 1)
                _skalierungsfaktorSchrift = 1;
        }

        /// <summary>
        /// Nothing is added to the drawing when there are no items. Otherwise the frame is written
        /// to the entity before the base call, so the entity carries it when it is placed.
        /// </summary>
        public override void AddToDrawing(CadDocument drawing)
        {
            if (!HasLegendeItems)
                return;

            Entity.Rahmen = _frame;
            base.AddToDrawing(drawing);
        }
    }
}
