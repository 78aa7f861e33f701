using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.VectorDrawProvider;

namespace ZalroZo.CadEditor.XRefWizard
{
    /// <summary>
    /// Attaches the drawing of a block as XRef at an insertion position: the reference is put into model space (an
    /// XRef on another layout would be misplaced) at the position, and the file is recorded as a reference of the
    /// drawing.
    /// </summary>
    internal class XrefAndBlockInsertionPositionCorrectorTransaction : VectorDrawAction
    {
        private readonly CadBlock _block;

        private readonly Position _insertingPosition;

        public XrefAndBlockInsertionPositionCorrectorTransaction(CadDocument cadDocument, CadBlock block, Position insertingPosition)
            : base(cadDocument)
        {
            _block = block;
            _insertingPosition = insertingPosition;
        }

        public override void Execute(VectorDrawViewer viewer)
        {
            VectorDrawDocument document = viewer.GetActivePaperSpaceDocument();
            vdInsert insert = document.InsertBlock(_block.Name, _block.FileName, new gPoint(_insertingPosition.X, _insertingPosition.Y, 0.0), document.Document.Model);
            insert.Xscale = insert.Yscale = insert.Zscale = _insertingPosition.MeterPerMeasuringUnit;
            CadDocument.InsertReference(_block.FileName, false);
        }
    }
}
