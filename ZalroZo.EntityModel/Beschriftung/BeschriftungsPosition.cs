namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Wo eine Beschriftung an ihrem Objekt steht: der Name einer Positionierungsstrategie.
    /// </summary>
    public enum BeschriftungsPosition
    {
        Unbestimmt,
        Anfang,
        Ende,
        Etageanfang,
        AnfUndEndeEtage,
        AnfUndEndeNichte1Und2,
        Nullage,
        BeschriftungenUnterscheiden1stCase,
        BeschriftungenUnterscheiden2ndCase,
        UmfassenderKeller
    }
}
