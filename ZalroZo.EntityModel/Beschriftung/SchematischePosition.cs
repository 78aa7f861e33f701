namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Eine Position im Schema, die selbst nicht automatisch beschriftet wird.
    /// </summary>
    public class SchematischePosition : CadEntity, IBeschriftbareEntity
    {
    }
}
