namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Ein Fehler, den der Benutzer behebt, indem er das Objekt löscht.
    /// </summary>
    public class EntityErrorWithEraseEntityFix : EntityError
    {
    }
}
