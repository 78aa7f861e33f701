using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Eine Aktion des internen CAD auf einer Zeichnung, gestartet mit <see cref="VectorDrawViewer.StartActionOnThis"/>.
    /// </summary>
    public abstract class VectorDrawAction
    {
        protected VectorDrawAction(CadDocument cadDocument)
        {
            CadDocument = cadDocument;
        }

        public CadDocument CadDocument { get; private set; }

        public abstract void Execute(VectorDrawViewer viewer);
    }
}
