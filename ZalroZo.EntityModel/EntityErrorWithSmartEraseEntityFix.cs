namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Ein Fehler, den der Benutzer behebt, indem er das Objekt intelligent löscht (die Lücke wird geschlossen).
    /// </summary>
    public class EntityErrorWithSmartEraseEntityFix : EntityError
    {
    }
}
