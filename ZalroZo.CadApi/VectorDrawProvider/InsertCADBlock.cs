using VectorDraw.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Fügt die Zeichnungsdatei eines Blocks als Block in das aktive Layout ein, am festgelegten Einfügepunkt
    /// (<see cref="DefineInsertPoint"/>), und meldet den Block der Zeichnung.
    /// </summary>
    public class InsertCADBlock : VectorDrawAction
    {
        private readonly CadBlock _block;

        public InsertCADBlock(CadDocument cadDocument, CadBlock block)
            : base(cadDocument)
        {
            _block = block;
        }

        public override void Execute(VectorDrawViewer viewer)
        {
            VectorDrawDocument document = viewer.GetActivePaperSpaceDocument();
            document.InsertBlock(_block.Name, _block.FileName, viewer.InsertPoint ?? new gPoint(), document.ActiveLayOut);
            CadDocument.AddBlock(_block);
        }
    }
}
