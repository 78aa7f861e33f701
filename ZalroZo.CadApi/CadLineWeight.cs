namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Linienstärken in 1/100 mm (wie in DWG-Zeichnungen).
    /// </summary>
    public enum CadLineWeight
    {
        ByLayer = -1,
        ByBlock = -2,
        Default = -3,
        LineWeight000 = 0,
        LineWeight013 = 13,
        LineWeight018 = 18,
        LineWeight025 = 25,
        LineWeight035 = 35,
        LineWeight050 = 50,
        LineWeight070 = 70,
        LineWeight100 = 100,
    }
}
