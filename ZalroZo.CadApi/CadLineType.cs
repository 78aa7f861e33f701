namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Linientypen der Zeichnungsobjekte und Layer.
    /// </summary>
    public enum CadLineType
    {
        ByLayer,
        ByBlock,
        Continuous,
        BrokenLine,
        DashDot,
        Dotted,
    }
}
