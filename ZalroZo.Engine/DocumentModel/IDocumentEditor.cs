using System;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Der Editor (die Ansicht), in dem ein Dokument bearbeitet wird.
    /// </summary>
    public interface IDocumentEditor : IDisposable
    {
    }
}
