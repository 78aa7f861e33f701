namespace ZalroZo.CadApi.CodeSections
{
    /// <summary>
    /// Ein Abschnitt, in dem eine Zeichnung ihre Änderungen nicht meldet.
    /// </summary>
    public class IgnoreCadDocumentModificationsSection
    {
    }
}
