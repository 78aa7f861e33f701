namespace ZalroZo.Engine.PluginModel.Output
{
    /// <summary>
    /// Eine Ausgabeaktion der Plugins; die Daten dafür legt ein Plugin beim Laden mit
    /// <c>Talrovel.Services.DataHelper.CreateFor&lt;OutputAction&gt;()</c> an.
    /// </summary>
    public class OutputAction
    {
    }
}
