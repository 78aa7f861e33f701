using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Haustechnik.Beschriftung.Contracts;
using ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Sucht für Beschriftungen eine Lage, an der sie die Objekte der Zeichnung nicht verdecken. Belegt sind die
    /// Ausdehnungen der Grafikobjekte im Modellbereich der Zeichnung und die der schon positionierten Beschriftungen;
    /// eine Position ist die Mitte der zu positionierenden Box.
    /// </summary>
    internal class PositionierungsService : IPositionierungsService
    {
        #region Felder

        private CadDocument _BitmapDocument;

        /// <summary>
        /// Holds the boxes of the drawing objects plus each label placed by Positioniere.
        /// LoadCadDocument clears it, so labels placed before a document switch are no longer
        /// avoided.
        /// </summary>
        private readonly List<BoundingBox> _BelegteBereiche = new List<BoundingBox>();

        #endregion

        #region IPositionierungsService Member

        /// <summary>
        /// Die Position, die geprüft und, wenn frei, genommen wird, bevor die Positionen einer Strategie geprüft werden.
        /// </summary>
        public Point3d? PreferredPosition { get; set; }

        /// <summary>
        /// Die Zeichnung, deren Belegung geladen ist.
        /// </summary>
        public CadDocument BitmapDocument
        {
            get { return this._BitmapDocument; }
        }

        public bool ShowDebugData { get; set; }

        public BoundingBox BeschriftungsBereich { get; set; }

        /// <summary>
        /// Lädt die Belegung der Zeichnung: die Ausdehnungen der Grafikobjekte ihres Modellbereichs.
        /// </summary>
        public void LoadCadDocument(CadDocument cadDocument)
        {
            this._BitmapDocument = cadDocument;
            this._BelegteBereiche.Clear();
            // Replaces the occupied areas rather than merging them with the previous document's.
            this._BelegteBereiche.AddRange(cadDocument.ModelSpace.GetGraphicObjects().Select(graphicObject => graphicObject.GetBoundingBox()));
        }

        /// <summary>
        /// Die freie Position im Suchbereich (in Schritten wie die der Strategien, <see cref="SchrittWeite"/>).
        /// </summary>
        public Point3d? ErmittleOptimalePosition(BoundingBox zuPositionierendeBox, BoundingBox searchRegion, Point3d? preferredPosition = null,
            Func<Point3d, int, double> KostenFunction = null)
        {
            double schritt = SchrittWeite(zuPositionierendeBox);
            // Grid of box centres from the region's LowPoint, floor(size / step) + 1 per axis.
            // Width 1 with step 0.3 gives x = 0, 0.3, 0.6, 0.9, so the far edge is only reached
            // when the size divides evenly. A zero-sized region gives just LowPoint.
            var positionen = from x in Enumerable.Range(0, (int)(searchRegion.Width / schritt) + 1)
                             from y in Enumerable.Range(0, (int)(searchRegion.Height / schritt) + 1)
                             select searchRegion.LowPoint + new Vector3d(x * schritt, y * schritt, 0);
            return this.ErmittleOptimalePosition(zuPositionierendeBox, positionen, preferredPosition, KostenFunction);
        }

        /// <summary>
        /// Die bevorzugte Position, wenn die Box dort nichts verdeckt, sonst die günstigste der Positionen, an denen sie
        /// nichts verdeckt (ohne Kostenfunktion die erste); <c>null</c>, wenn keine frei ist.
        /// </summary>
        public Point3d? ErmittleOptimalePosition(BoundingBox zuPositionierendeBox, IEnumerable<Point3d> zuPrüfendePositionen, Point3d? preferredPosition = null,
            Func<Point3d, int, double> KostenFunction = null)
        {
            // The preferred position wins whenever it is free, even if a cheaper free position
            // exists.
            if (preferredPosition.HasValue && this.AnzahlVerdeckterObjekte(zuPositionierendeBox, preferredPosition.Value) == 0)
            {
                return preferredPosition;
            }

            // Deferred: without a cost function, FirstOrDefault stops at the first free position
            // and later ones are never tested. Costs are computed only for free positions, so the
            // count passed to the cost function is always 0.
            var freiePositionen = from position in zuPrüfendePositionen
                                  let anzahlVerdeckter = this.AnzahlVerdeckterObjekte(zuPositionierendeBox, position)
                                  where anzahlVerdeckter == 0
                                  select new { Position = position, Kosten = KostenFunction == null ? 0 : KostenFunction(position, anzahlVerdeckter) };

            // OrderBy is stable; positions with equal cost keep their enumeration order.
            var beste = KostenFunction == null ? freiePositionen.FirstOrDefault() : freiePositionen.OrderBy(frei => frei.Kosten).FirstOrDefault();
            // No free position and an empty position list both give null.
            return beste == null ? (Point3d?)null : beste.Position;
        }

        /// <summary>
        /// Die Position unter denen, die die Strategie prüft, nach ihrer Kostenfunktion; zuerst die <see cref="PreferredPosition"/>.
        /// </summary>
        public Point3d? ErmittleOptimalePosition(BoundingBox zuPositionierendeBox, IPositionierungsStrategie positionierungsStrategie)
        {
            // Uses the PreferredPosition property, which Positioniere sets before each call.
            return this.ErmittleOptimalePosition(zuPositionierendeBox, positionierungsStrategie.GetZuPrüfendePositionen(), this.PreferredPosition,
                positionierungsStrategie.KostenFunction);
        }

        /// <summary>
        /// Positioniert jede Beschriftung (<see cref="BauteilBeschriftung"/>) nach der Grundstrategie
        /// (<see cref="BeschriftungsPosition.Unbestimmt"/>): bevorzugt steht ihr Text ab dem Aufhängepunkt ihres Objekts
        /// (wie ein Text an seinem Basispunkt), sonst an der ersten freien Position der Strategie; ihr Aufhängepunkt wird
        /// die gefundene Position (ohne freie die bevorzugte). Jede positionierte Beschriftung belegt ihren Bereich für die
        /// folgenden.
        /// </summary>
        public IEnumerable<IPositionierungsStrategie> Positioniere(IEnumerable<object> beschriftungen, DataRow beschriftungsSetting, bool beschriftungAnpassen,
            object kollisionsDaten)
        {
            var strategien = new List<IPositionierungsStrategie>();
            // Every element must be a BauteilBeschriftung; any other type throws
            // InvalidCastException at the loop.
            foreach (BauteilBeschriftung beschriftung in beschriftungen)
            {
                var entity = beschriftung.ZuBeschriftendeEntity;
                // Loads on the first label and on every document switch. Reloading resets the
                // occupied areas.
                if (strategien.Count == 0 || entity.CadDocument != this._BitmapDocument)
                {
                    this.LoadCadDocument(entity.CadDocument);
                }

                // Always the base strategy, not one from AllStrategiesInThisAssembly.
                var strategie = new PositionierungsStrategie();
                double texthöhe = strategie.GetVereinigtesSettings(beschriftungsSetting, entity).TextStyle.Height;
                // The text box is built at the entity's hanging point. Its centre becomes the
                // preferred position and is shifted later.
                BoundingBox box = new CadText(entity.AufhängePunkt, texthöhe, beschriftung.BeschriftungsText).GetBoundingBox();

                strategie.PrepareDataFor(entity as CadEntity, entity.AufhängePunkt, box);
                strategie.GetPreferredPosition();
                // Must follow GetPreferredPosition, because ErmittleOptimalePosition checks this
                // property first.
                this.PreferredPosition = strategie.PreferredPosition;

                // With no free position the preferred one is taken, even if it covers objects.
                beschriftung.AufhängePunkt = this.ErmittleOptimalePosition(box, strategie) ?? strategie.PreferredPosition;
                // The box is recentred on the chosen position and marked occupied, so later labels
                // in this run avoid it.
                this._BelegteBereiche.Add(Verschiebe(box, beschriftung.AufhängePunkt));
                strategien.Add(strategie);
            }
            return strategien;
        }

        #endregion

        #region Private Member

        /// <summary>
        /// Die Schrittweite der Positionen um eine Box, wie die Strategien sie nehmen.
        /// </summary>
        private static double SchrittWeite(BoundingBox box)
        {
            return Math.Max(box.Greatdiameter() * 0.15, 0.03);
        }

        /// <summary>
        /// Die Box mit ihrer Mitte an der Position.
        /// </summary>
        private static BoundingBox Verschiebe(BoundingBox box, Point3d position)
        {
            // A pure translation; width and height stay unchanged.
            Vector3d verschiebung = position - box.Center;
            return new BoundingBox(box.MinPoint + verschiebung, box.MaxPoint + verschiebung);
        }

        /// <summary>
        /// Wie viele belegte Bereiche die Box mit ihrer Mitte an der Position (in der XY-Ebene) überdeckt; ein Bereich,
        /// den sie nur berührt, zählt nicht.
        /// </summary>
        private int AnzahlVerdeckterObjekte(BoundingBox zuPositionierendeBox, Point3d position)
        {
            BoundingBox box = Verschiebe(zuPositionierendeBox, position);
            // Strict comparisons, so shared edges do not count: an area with Right 2 and a box
            // with Left 2 do not overlap. Z is ignored.
            return this._BelegteBereiche.Count(bereich => bereich.Left < box.Right && box.Left < bereich.Right
                && bereich.Bottom < box.Top && box.Bottom < bereich.Top);
        }

        #endregion
    }
}
