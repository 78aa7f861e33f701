// Stand-in for VectorDraw.Professional.Components.vdDocumentComponent of VectorDraw Professional (not served by any
// registry): the component that holds a document, with the document's members the callers reach through it. It
// cannot read or write DWG/DXF; Open and SaveAs use the stand-in's text form (see vdObjects/DocumentTextForm.cs).
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.Components
{
    /// <summary>
    /// Holds a new, empty document.
    /// </summary>
    public class vdDocumentComponent
    {
        public vdDocumentComponent()
        {
            Document = new vdDocument();
        }

        public vdDocument Document { get; private set; }

        #region Members of the document

        public vdLayers Layers
        {
            get { return Document.Layers; }
        }

        public vdLineTypes Linetypes
        {
            get { return Document.Linetypes; }
        }

        public vdBlocks Blocks
        {
            get { return Document.Blocks; }
        }

        public vdLayout Model
        {
            get { return Document.Model; }
        }

        public vdLayouts Layouts
        {
            get { return Document.Layouts; }
        }

        public vdPrimariesCollection<vdPrimary> Classes
        {
            get { return Document.Classes; }
        }

        public vdPrimariesCollection<vdPrimary> Styles
        {
            get { return Document.Styles; }
        }

        public vdPrimariesCollection<vdPrimary> DimStyles
        {
            get { return Document.DimStyles; }
        }

        public vdPrimariesCollection<vdPrimary> TextStyles
        {
            get { return Document.TextStyles; }
        }

        public vdPrimariesCollection<vdPrimary> ExternalReferences
        {
            get { return Document.ExternalReferences; }
        }

        public vdPrimariesCollection<vdPrimary> TextNoteStyles
        {
            get { return Document.TextNoteStyles; }
        }

        public vdPrimariesCollection<vdPrimary> Dictionary
        {
            get { return Document.Dictionary; }
        }

        public string LastError
        {
            get { return Document.LastError; }
        }

        public bool Open(string fileName)
        {
            return Document.Open(fileName);
        }

        public bool SaveAs(string fileName, enumDrawingType drawingType, vdConstants.vdWriteDrawingTypes version)
        {
            return Document.SaveAs(fileName, drawingType, version);
        }

        #endregion
    }
}
