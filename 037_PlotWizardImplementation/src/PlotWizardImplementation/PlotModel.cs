namespace ZalroZo.CadEditor.PlotWizard
{
    /// <summary>
    /// What the pages of the plot wizard set for a plot (the first commit's commands and converters only hold it).
    /// </summary>
    public class PlotModel
    {
    }
}
