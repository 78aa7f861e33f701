namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Art einer Beschriftung: waagerecht oder senkrecht am Objekt, senkrecht als Chiffre, oder an einem Abgang.
    /// </summary>
    public enum BeschriftungsArt
    {
        Waagerecht,
        Senkrecht,
        SenkrechtChiffre,
        Abgang
    }
}
