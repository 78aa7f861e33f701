namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Eintrag der erweiterten Daten (XData) des Talrovel-CAD an einem Grafikobjekt: sein Name und sein Wert.
    /// </summary>
    public class TalrovelCadXData
    {
        public TalrovelCadXData(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Das Grafikobjekt, an dem der Eintrag gelesen und geschrieben wird.
        /// </summary>
        public CadGraphicObject Owner { get; private set; }

        /// <summary>
        /// Der Wert des Eintrags am Grafikobjekt, <c>null</c>, wenn es ihn nicht hat.
        /// </summary>
        public string Value
        {
            get
            {
                string value;
                return Owner != null && Owner.XData.TryGetValue(Name, out value) ? value : null;
            }
        }

        /// <summary>
        /// Der Eintrag desselben Namens am Grafikobjekt.
        /// </summary>
        public TalrovelCadXData ApplyOn(CadGraphicObject graphicObject)
        {
            return new TalrovelCadXData(Name) { Owner = graphicObject };
        }

        /// <summary>
        /// Übernimmt den Wert eines anderen Eintrags (eines anderen Objekts) in das Grafikobjekt dieses Eintrags.
        /// </summary>
        public void CopyFrom(TalrovelCadXData other)
        {
            CloneValue(other.Value, Owner);
        }

        /// <summary>
        /// Kopiert den Eintrag auf ein anderes Grafikobjekt.
        /// </summary>
        public void CloneTo(CadGraphicObject graphicObject)
        {
            CloneValue(Value, graphicObject);
        }

        private void CloneValue(string value, CadGraphicObject graphicObject)
        {
            if (value == null)
            {
                graphicObject.XData.Remove(Name);
            }
            else
            {
                graphicObject.XData[Name] = value;
            }
        }
    }
}
