/*
 * Wraps the document's select and zoom commands so callers can pass handles directly. The string
 * overload of ZoomHandles turns each string into a CadHandle and forwards to the CadHandle
 * overload.
 */
using System.Collections.Generic;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using System.Linq;

namespace ZalroZo.Haustechnik.ExtensionMethods
{
    public static class CadDocumentExtensions
    {
        public static void SelectObjects(this CadDocument cadDocument, IEnumerable<CadHandle> handles)
        {
            cadDocument.SelectObjectCommand.Execute(new SelectObjectsByHandleParam(new Selection() { Objects = handles }));
        }

        public static void ZoomHandles(this CadDocument cadDocument, IEnumerable<string> handles)
        {
            // The Select is deferred, so the strings are converted only when the selection is
            // enumerated.
            var cadHandles = handles.Select(h => new CadHandle(h));

            cadDocument.ZoomHandles(cadHandles);
        }

        public static void ZoomHandles(this CadDocument cadDocument, IEnumerable<CadHandle> handles)
        {
            cadDocument.ZoomSelCommand.Execute(new SelectObjectsByHandleParam() { Selection = new Selection() { Objects = handles } });
        }

    }
}
