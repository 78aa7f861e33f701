namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Wo ein Punkt zu einem Rechteck liegt.
    /// </summary>
    internal enum InOutRectangleTestResult
    {
        InTheRectangle,
        OutOfTheRectangle
    }
}
