using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.Repositories
{
    /// <summary>
    /// Die Zeichnungen einer CAD-Anwendung und die aktive unter ihnen.
    /// </summary>
    public class DocumentRepository : CadRepository
    {
        public CadDocument ActiveDocument
        {
            get { return BaseApplication.ActiveDocument; }
        }
    }
}
