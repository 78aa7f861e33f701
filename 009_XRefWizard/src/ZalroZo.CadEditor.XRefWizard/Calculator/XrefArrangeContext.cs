using System.Collections.Generic;

namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    /// <summary>
    /// Hands the bounding boxes of the drawings to the calculator that arranges them.
    /// </summary>
    internal class XrefArrangeContext
    {
        #region Constructors

        public XrefArrangeContext(ArrangeBoxesCalculator calculator, IEnumerable<BoundingBoxWithBasePoint> boundingBoxes)
        {
            this.Calculator = calculator;
            this.Calculator.BoundingBoxes.AddRange(boundingBoxes);
        }

        #endregion

        #region Properties

        public ArrangeBoxesCalculator Calculator { get; private set; }

        #endregion
    }
}
