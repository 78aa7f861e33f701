namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using System.Data;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.Haustechnik.Beschriftung.Contracts;

    /// <summary>
    /// Die Einstellungen, mit denen eine Strategie die Beschriftung ihres Objekts zeichnen lässt.
    /// </summary>
    internal partial class PositionierungsStrategie
    {
        IBeschriftbareEntity IPositionierungsStrategie.ZuBeschriftendeEntity
        {
            // Yields null when the entity is not an IBeschriftbareEntity.
            get { return this.ZuBeschriftendeEntity as IBeschriftbareEntity; }
        }

        /// <summary>
        /// Die Einstellungen der Beschriftung des Objekts nach der Zeile der Beschriftungsvorlage: ihre Signatur als Text,
        /// ihr Textstil und ihre Felder. Eigene Strategien ergänzen, was sie festlegen.
        /// </summary>
        public virtual BeschriftungsSetting GetVereinigtesSettings(DataRow beschriftungsSetting, IBeschriftbareEntity zuBeschriftendeEntity)
        {
            // The row must be a BeschriftungsSettingsRow; any other DataRow throws
            // InvalidCastException here.
            var row = (BeschriftungsVorlageDataSet.BeschriftungsSettingsRow)beschriftungsSetting;
            var setting = new BeschriftungsSetting(row.Signatur, zuBeschriftendeEntity);
            // Only the text style and the fields are copied from the row. Overrides add whatever
            // else their strategy sets.
            setting.TextStyle = BeschriftungsTextStyles.GetTextStyle(row.Textstyle);
            setting.Felder = row.Felder;
            return setting;
        }
    }
}
