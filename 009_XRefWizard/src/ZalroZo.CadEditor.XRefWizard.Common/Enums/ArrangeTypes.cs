namespace ZalroZo.CadEditor.XRefWizard.Enums
{
    /// <summary>
    /// For Arranging Levels
    /// </summary>
    public enum ArrangeTypes
    {
        ArrangeHorizontal,
        /// <summary>
        /// Range below shares this value, so the two compare equal.
        /// </summary>
        ArrangeVertical,

        /// <summary>
        /// The drawings one above the other, in the order of their floors.
        /// </summary>
        Range = ArrangeVertical
    }
}
