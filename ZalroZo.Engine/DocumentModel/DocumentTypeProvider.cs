using System;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Meldet einen Dokumenttyp an, der neu angelegt werden kann, mit der Endung seiner Dateien.
    /// </summary>
    public class DocumentTypeProvider
    {
        public DocumentTypeProvider(Type documentType, string defaultExtension, string description)
        {
            DocumentType = documentType;
            DefaultExtension = defaultExtension;
            Description = description;
        }

        public Type DocumentType { get; private set; }

        /// <summary>
        /// Die Endung der Dateien (ohne Punkt).
        /// </summary>
        public string DefaultExtension { get; private set; }

        public string Description { get; private set; }

        public override string ToString()
        {
            return Description;
        }
    }
}
