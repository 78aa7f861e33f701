using System.Collections.Generic;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Eigenschaften, die eine Zeichnung über sich speichert.
    /// </summary>
    public enum DocumentProperty
    {
        Project,
        Creator,
        Modifier,
        OffsetHeight,
        TabSheetIndex,
        DrawingSettings,
        Gebaeude,
    }

    /// <summary>
    /// Ein Wert der Dokumenteigenschaften.
    /// </summary>
    public class DocumentPropertyValue
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// Die Dokumenteigenschaften einer Zeichnung, z.B. das Projekt, dem sie zugeordnet ist.
    /// </summary>
    public class DocumentProperties
    {
        private readonly Dictionary<DocumentProperty, DocumentPropertyValue> _values = new Dictionary<DocumentProperty, DocumentPropertyValue>();

        public DocumentProperties()
        {
        }

        /// <summary>
        /// Neue Eigenschaften einer Zeichnung des Projekts.
        /// </summary>
        public DocumentProperties(object project)
        {
            this[DocumentProperty.Project].Value = project;
        }

        /// <summary>
        /// Gibt an, ob die Eigenschaften geändert und noch nicht in die Zeichnung übernommen sind.
        /// </summary>
        public bool Modified { get; set; }

        public DocumentPropertyValue this[DocumentProperty property]
        {
            get
            {
                DocumentPropertyValue value;
                if (!_values.TryGetValue(property, out value))
                {
                    value = new DocumentPropertyValue();
                    _values.Add(property, value);
                }
                return value;
            }
        }
    }
}
