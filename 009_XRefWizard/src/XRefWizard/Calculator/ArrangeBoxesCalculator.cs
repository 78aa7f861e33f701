/*
 * Turns drawing bounding boxes into insertion positions in metres that stack the drawings upward,
 * left-aligned to the first one. The boxes come in through the BoundingBoxes list, each with its
 * own base point and metres-per-unit factor. CalculateInsertPositions walks them in list order,
 * reports one progress step per box and stores its result in OrderedPositions. Subclasses can
 * override GetReferencePoint to choose which point of a drawing lands on its position.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Talrovel.Services.UserInterface;
using Point3d = Teigha.Geometry.Point3d;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    #region Using Directives

    #endregion

    internal class ArrangeBoxesCalculator
    {
        #region Fields

        /// <summary>
        /// Boxes in list order; this order decides the stacking order from the bottom up.
        /// </summary>
        private readonly List<BoundingBoxWithBasePoint> _boundingBoxes;
        /// <summary>
        /// Result of the last CalculateInsertPositions call; replaced by each call.
        /// </summary>
        private Collection<Position> _orderedPositions;

        #endregion

        #region Constructors

        public ArrangeBoxesCalculator(bool arrangeHorizontal = true)
        {
            _boundingBoxes = new List<BoundingBoxWithBasePoint>();
        }

        #endregion

        #region Methods

        public void AddRectangle(BoundingBox boundingBox, Point3d insertionBasePoint, double meterPerMeasuringUnit)
        {
        }

        public double CalculatHorizontalDistance()
        {
            return 0;
        }

        public double CalculatVerticalDistance()
        {
            return 0;
        }

        public double GetHighestHight()
        {
            return 0;
        }

        public double GetMaximalWidth()
        {
            return 0;
        }

        public void CalculateHorizontalArrangement()
        {
        }

        public void CalculateVerticalArrangement()
        {
        }

        private Point3d GetInsertionPoint(BoundingBoxWithBasePoint boundingBox, double insUnitsFactor)
        {
            return new Point3d();
        }

        #endregion

        #region Properties

        public Collection<Position> OrderedPositions
        {
            get { return _orderedPositions; }
            set { _orderedPositions = value; }
        }

        #endregion

        #region Insertion positions

        /// <summary>
        /// The bounding boxes of the drawings to arrange, in their order.
        /// </summary>
        internal List<BoundingBoxWithBasePoint> BoundingBoxes
        {
            get { return _boundingBoxes; }
        }

        /// <summary>
        /// The number of steps <see cref="CalculateInsertPositions"/> takes: one per drawing.
        /// </summary>
        public int IterationCount
        {
            get { return _boundingBoxes.Count; }
        }

        /// <summary>
        /// Calculates the insertion positions (in metres) of the drawings into <see cref="OrderedPositions"/>: the
        /// first keeps its place, each next one lies left-aligned above the one before, a tenth of the highest
        /// drawing apart.
        /// </summary>
        public IList<Position> CalculateInsertPositions(IProgressIndicator progressIndicator)
        {
            // A new collection replaces any earlier result, so the returned list and
            // OrderedPositions are one object.
            this.OrderedPositions = new Collection<Position>();
            // Returning here also keeps Max below from running on an empty list, where it would
            // throw InvalidOperationException.
            if (_boundingBoxes.Count == 0)
            {
                return this.OrderedPositions;
            }

            BoundingBoxWithBasePoint first = _boundingBoxes[0];
            // Left and bottom edges of the first drawing in metres; each drawing is aligned to
            // this x and stacked upward from this y.
            double left = first.BoundingBox.Left * first.MeterPerMeasuringUnit;
            double bottom = first.BoundingBox.Bottom * first.MeterPerMeasuringUnit;
            // The gap between drawings: a tenth of the tallest drawing's height in metres, the
            // same for every box.
            double distance = _boundingBoxes.Max(box => box.BoundingBox.Height * box.MeterPerMeasuringUnit) / 10;
            foreach (BoundingBoxWithBasePoint box in _boundingBoxes)
            {
                Point3d referencePoint = this.GetReferencePoint(box);
                // Places the reference point so that the box's lower-left corner lands on (left,
                // bottom). Example: Left 10, reference X 2 and 0.001 m per unit give left 0.01 and
                // X 0.01 - 8*0.001 = 0.002, the reference point's own place in metres, so the
                // first drawing stays where it is.
                this.OrderedPositions.Add(new Position
                {
                    InsertionPoint = new Point3d(
                        left - (box.BoundingBox.Left - referencePoint.X) * box.MeterPerMeasuringUnit,
                        bottom - (box.BoundingBox.Bottom - referencePoint.Y) * box.MeterPerMeasuringUnit,
                        0.0),
                    MeterPerMeasuringUnit = box.MeterPerMeasuringUnit
                });
                // The next box starts on top of this one plus the gap; with heights 4 m and 6 m
                // the gap is 0.6 m, so the second bottom is 4.6 m above the first.
                bottom += box.BoundingBox.Height * box.MeterPerMeasuringUnit + distance;
                // One step per box, so the steps counted here equal IterationCount.
                progressIndicator.ProgressValue++;
            }

            return this.OrderedPositions;
        }

        /// <summary>
        /// The point of a drawing that is placed at its insertion position: its insertion base point.
        /// </summary>
        protected virtual Point3d GetReferencePoint(BoundingBoxWithBasePoint boundingBox)
        {
            return boundingBox.InsertionBasePoint;
        }

        #endregion
    }
}
