namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Ein lineares Objekt der Haustechnik (z.B. eine Leitung): seine Beschriftung zeigt seine besondere und seine
    /// allgemeine Beschreibung.
    /// </summary>
    public interface ILinearHaustechnikEntity
    {
    }
}
