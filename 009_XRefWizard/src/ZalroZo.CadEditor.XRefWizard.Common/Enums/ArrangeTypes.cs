namespace ZalroZo.CadEditor.XRefWizard.Enums
{
    /// <summary>
    /// For Arranging Levels
    /// </summary>
    public enum ArrangeTypes
    {
        ArrangeHorizontal,
        ArrangeVertical
    }
}
