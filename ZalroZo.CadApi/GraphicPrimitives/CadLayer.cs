namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Layer einer Zeichnung mit seiner Farbe, seinem Linientyp und seiner Linienstärke.
    /// </summary>
    public class CadLayer
    {
        public CadLayer(string id, CadColor color, CadLineType lineType, CadLineWeight lineWeight)
        {
            Id = id;
            Color = color ?? CadColor.Black;
            LineType = lineType;
            LineWeight = lineWeight;
            Visible = true;
        }

        public CadLayer(string id)
            : this(id, CadColor.Black, CadLineType.Continuous, CadLineWeight.Default)
        {
        }

        /// <summary>
        /// Die Id des Layers: sein Name in der Zeichnung.
        /// </summary>
        public string Id { get; set; }

        public string Name
        {
            get { return Id; }
        }

        public CadColor Color { get; set; }

        public CadLineType LineType { get; set; }

        public CadLineWeight LineWeight { get; set; }

        public bool Visible { get; set; }

        public bool Frozen { get; set; }

        public override string ToString()
        {
            return Id;
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Gibt an, ob der Layer ausgeschaltet ist (seine Objekte werden nicht gezeigt).
        /// </summary>
        public bool IsOff { get; set; }

        /// <summary>
        /// Die Beschreibung des Layers.
        /// </summary>
        public string Description { get; set; }

        #endregion
    }
}
