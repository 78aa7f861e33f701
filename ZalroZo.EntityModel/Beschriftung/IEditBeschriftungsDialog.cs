namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Dialog, in dem der Benutzer eine Beschriftung bearbeitet (die Oberfläche meldet ihn an).
    /// </summary>
    public interface IEditBeschriftungsDialog
    {
    }
}
