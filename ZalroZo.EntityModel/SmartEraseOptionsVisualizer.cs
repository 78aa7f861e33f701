namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Ansicht, in der der Benutzer die <see cref="SmartEraseOptions"/> eines Befehls einstellt.
    /// </summary>
    public class SmartEraseOptionsVisualizer
    {
    }
}
