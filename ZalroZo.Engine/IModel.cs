namespace ZalroZo.Engine
{
    /// <summary>
    /// Ein Modell (ViewModel) des Studios, das im Container angemeldet ist; trägt es ein
    /// <see cref="CommandModel.ControlNameAttribute"/>, wird es als Steuerelement der Werkzeugleisten angemeldet.
    /// </summary>
    public interface IModel
    {
    }
}
