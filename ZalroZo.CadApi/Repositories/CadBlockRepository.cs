using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.Repositories
{
    /// <summary>
    /// Die Blockdefinitionen der aktiven Zeichnung einer CAD-Anwendung.
    /// </summary>
    public abstract class CadBlockRepository : CadRepository
    {
        public abstract bool ExistsBlock(string blockName);

        public abstract void Add(CadBlock block);

        /// <summary>
        /// Fügt die Zeichnung der Datei als Block ein und gibt seinen Namen zurück.
        /// </summary>
        public abstract string AddFromFile(string fileName);

        public abstract void RemoveBlockName(string blockName);

        protected abstract CadBlock GetBlockFromDocument(string blockName);
    }
}
