using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZalroZo.CadApi.Entities;
using Point3d = Teigha.Geometry.Point3d;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    #region Using Directives

    #endregion

    internal class ArrangeBoxesCalculator
    {
        #region Fields

        private readonly List<BoundingBoxWithBasePoint> _boundingBoxes;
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
    }
}
