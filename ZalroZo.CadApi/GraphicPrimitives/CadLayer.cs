using VectorDraw.Professional.vdObjects;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Layer einer Zeichnung mit seiner Farbe, seinem Linientyp und seiner Linienstärke. Er ist zugleich ein Layer
    /// des internen CAD (VectorDraw), auf den dessen Figuren gelegt werden können.
    /// </summary>
    public class CadLayer : vdLayer
    {
        public CadLayer(string id, CadColor color, CadLineType lineType, CadLineWeight lineWeight)
            : base(id)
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

        public override string Name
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

        /// <summary>
        /// Gibt dem Layer des internen CAD den Stift: den eigenen Stift des Layers (<paramref name="layerPenColor"/>),
        /// wo er einen hat, sonst den des Studio-Layers (<paramref name="penColor"/>); Layer des internen CAD haben keine
        /// eigene Linienstärke (<paramref name="lineWeight"/>).
        /// </summary>
        public static void SetVectorDrawLayer(vdLayer layer, int penColor, int lineWeight, int layerPenColor)
        {
            layer.PenColor = layerPenColor != 0 ? layerPenColor : penColor;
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
