namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Was die Titelzeile einer Beschriftung zeigt.
    /// </summary>
    public enum BeschriftungsTextzeileSetting
    {
        /// <summary>
        /// Den Rohrtyp: Nennweite und DIN-Zusatz.
        /// </summary>
        RohrTyp
    }
}
