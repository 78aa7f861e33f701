namespace ZalroZo.Engine.Enumerations
{
    /// <summary>
    /// Ereignisse der Ansicht einer Zeichnung, auf die ein Befehl reagiert, und Befehle, die eine Kurztaste
    /// (<see cref="Services.ExpressKey"/>) an die Zeichnung schickt.
    /// </summary>
    public enum EventType
    {
        MouseMove,
        MouseDoubleClick,
        LayoutsAndScreenMenus,
        UndoCommand,
    }
}
