namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Ein Merkmal eines Objekts, das in seine Beschriftung geschrieben werden kann (ein Feld einer Tabelle seiner Daten).
    /// </summary>
    public class BeschriftungsVariable
    {
        public string Name { get; set; }

        public Stil Stil { get; set; }

        /// <summary>
        /// Wonach die Merkmale in der Auswahl sortiert werden.
        /// </summary>
        public string Sortierung { get; set; }

        /// <summary>
        /// Die Tabelle der Daten des Objekts, die das Merkmal enthält.
        /// </summary>
        public string BeschriftungsTableName { get; set; }

        /// <summary>
        /// Das Feld der Tabelle, das das Merkmal enthält.
        /// </summary>
        public string BeschriftungsFieldName { get; set; }

        /// <summary>
        /// Das Merkmal, wie es im Format einer Beschriftung steht: "Tabelle.Feld".
        /// </summary>
        public string BeschriftungsVariableString2Format()
        {
            return string.Format("{0}.{1}", BeschriftungsTableName, BeschriftungsFieldName);
        }
    }
}
