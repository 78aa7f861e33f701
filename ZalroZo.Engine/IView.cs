namespace ZalroZo.Engine
{
    /// <summary>
    /// Eine Ansicht des Studios, die im Container angemeldet ist; trägt sie ein
    /// <see cref="CommandModel.ControlNameAttribute"/>, wird sie als Steuerelement der Werkzeugleisten angemeldet.
    /// </summary>
    public interface IView
    {
    }
}
