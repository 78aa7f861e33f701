namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Der Eintrag eines Grafikobjekts in der Datenbank seiner Zeichnung.
    /// </summary>
    public class CadObjectRecord
    {
        private readonly CadGraphicObject _graphicObject;

        public CadObjectRecord(CadGraphicObject graphicObject)
        {
            _graphicObject = graphicObject;
        }

        /// <summary>
        /// Löscht das Objekt aus der Zeichnung.
        /// </summary>
        public void DeleteObject()
        {
            _graphicObject.Erase();
        }
    }
}
