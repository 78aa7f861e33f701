namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    /// <summary>
    /// Arranges drawings inserted as blocks one above the other; a block is placed by the insertion base point of its
    /// drawing.
    /// </summary>
    internal class RangeArrangeForAttachAsBlockCalculator : ArrangeBoxesCalculator
    {
        #region Constructors

        public RangeArrangeForAttachAsBlockCalculator()
            : base(false)
        {
        }

        #endregion
    }
}
