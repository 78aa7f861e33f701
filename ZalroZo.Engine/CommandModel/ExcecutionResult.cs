namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Wie die Ausführung eines Befehls ausgegangen ist.
    /// </summary>
    public enum ExcecutionResult
    {
        Succeded,
        Failed,
    }
}
