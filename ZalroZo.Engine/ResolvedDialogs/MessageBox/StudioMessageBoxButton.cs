namespace ZalroZo.Engine.ResolvedDialogs.MessageBox
{
    /// <summary>
    /// Die Schaltflächen einer Meldung.
    /// </summary>
    public enum StudioMessageBoxButton
    {
        OK,
        OKCancel,
        YesNoCancel,
        YesNo,
    }
}
