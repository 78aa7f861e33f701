namespace ZalroZo.UI.WPF.Views.Container
{
    /// <summary>
    /// Der Zustand eines View-Containers im DockingManager.
    /// </summary>
    public enum DockingState
    {
        Docked,
        Floating,
        AutoHide,
        Hidden,
    }
}
