namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Band of a tray a toolbar's controls are put in (1-based, as in TalrovelToolBar.ConstraintString).
    /// </summary>
    public enum Band
    {
        Default = 1
    }
}
