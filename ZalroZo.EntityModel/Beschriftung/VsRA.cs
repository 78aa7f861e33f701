namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Bauteiltyp der Versorgungs- und Rohrabschnitte (VsRA).
    /// </summary>
    public class VsRA : BeschriftungsTyp
    {
        internal VsRA()
            : base(3, "Standard-VSRA")
        {
        }
    }
}
