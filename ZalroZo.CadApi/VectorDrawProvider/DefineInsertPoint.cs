using VectorDraw.Geometry;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Legt den Einfügepunkt der folgenden Aktionen fest: den Aktionspunkt des Dokuments
    /// (<see cref="VectorDrawDocument.DocumentActionPoint"/>).
    /// </summary>
    public class DefineInsertPoint : VectorDrawAction
    {
        public DefineInsertPoint(CadDocument cadDocument)
            : base(cadDocument)
        {
        }

        public override void Execute(VectorDrawViewer viewer)
        {
            gPoint position = viewer.GetActivePaperSpaceDocument().DocumentActionPoint().Position;
            viewer.InsertPoint = new gPoint(position.x, position.y, position.z);
        }
    }
}
