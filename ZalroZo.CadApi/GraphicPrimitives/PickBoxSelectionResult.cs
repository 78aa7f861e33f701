namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Das Ergebnis einer Auswahl mit der Pickbox.
    /// </summary>
    public class PickBoxSelectionResult
    {
    }
}
