namespace ZalroZo.UI.WPF.Views
{
    /// <summary>
    /// Der Bereich des DockingManagers, in dem eine Tool-View zuerst angezeigt wird.
    /// </summary>
    public enum PaneLocation
    {
        Left,
        Right,
        Top,
        Bottom,
    }
}
