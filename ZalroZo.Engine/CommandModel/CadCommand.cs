namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Die Schritte eines Zeichnungsbefehls: Beginn, Ende, Rückgängig-Marke, neues Objekt.
    /// </summary>
    public enum CadCommand
    {
        Start,
        End,
        Undo,
        New,
    }
}
