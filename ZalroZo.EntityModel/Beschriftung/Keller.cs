namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Bauteiltyp der Keller.
    /// </summary>
    public class Keller : BeschriftungsTyp
    {
        internal Keller()
            : base(4, "Standard-KELLER")
        {
        }
    }
}
