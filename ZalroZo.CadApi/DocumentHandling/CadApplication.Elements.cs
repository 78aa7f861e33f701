using System.Linq;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Engine.EntityModel.Queries;

namespace ZalroZo.CadApi.DocumentHandling
{
    public partial class CadApplication
    {
        /// <summary>
        /// Das Element der Art <typeparamref name="T"/> der offenen Zeichnung mit der Id: die Zeichnung selbst oder ihr
        /// Dokument des internen CAD (<see cref="VectorDrawDocument"/>); <c>null</c>, wenn es keines gibt.
        /// </summary>
        public T GetElement<T>(EntityIdQuery query) where T : class
        {
            CadDocument document = Documents.FirstOrDefault(openDocument => openDocument.DocumentId == query.Id);
            if (document == null)
            {
                return null;
            }
            return document as T ?? document.IntViewer.GetActivePaperSpaceDocument() as T;
        }
    }
}
