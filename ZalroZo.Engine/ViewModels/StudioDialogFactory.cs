namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// Erzeugt die Dialoge der Anwendung (eine CAD-Anwendung liefert ihre eigenen).
    /// </summary>
    public class StudioDialogFactory
    {
    }
}
