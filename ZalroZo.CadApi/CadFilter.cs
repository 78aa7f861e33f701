using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Sucht Grafikobjekte einer Zeichnung nach Layern, Objekttypen und Arten erweiterter Daten.
    /// </summary>
    public abstract class CadFilter
    {
        public abstract void AddLayerFilter(string layerName);

        protected abstract void AddObjectTypeFilter(CadObjectTypeFilter cadObjectFilter);

        public abstract void AddXDataTypeFilter(string xDataType);

        protected abstract CadGraphicObjectCollection GetResults();
    }
}
