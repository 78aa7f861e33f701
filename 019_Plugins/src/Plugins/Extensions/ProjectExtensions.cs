/*
 * Finds a project document by GUID. The first delegate limits the search to IDocument instances,
 * and the second compares each one's ProjectValue.Guid with the given guid.
 */
using System;
using ZalroZo.Engine;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.CadApi;

namespace ZalroZo.Haustechnik.ExtensionMethods
{
    public static class ProjectExtensions
    {
        public static IDocument OpenHeizflaechenDocumentByGuid(this Project project, Guid guid)
        {
            var document = project.FindDocument(
                delegate(DocumentBase dbase)
                             {
                                 // Filtering by type here means the second delegate only ever
                                 // receives IDocument objects.
                                 return (dbase is IDocument);
                             },
                delegate(IDocument doc)
                             {
                                 bool equals = (doc.ProjectValue.Guid == guid);
                                 return equals;
                             });
            return document;
        }
    }
}
