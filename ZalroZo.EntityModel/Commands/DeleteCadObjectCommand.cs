using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Löscht ein Grafikobjekt aus seiner Zeichnung.
    /// </summary>
    public class DeleteCadObjectCommand : IEntityCommand
    {
        private readonly CadGraphicObject _graphicObject;

        /// <param name="graphicObject">Das Grafikobjekt.</param>
        /// <param name="withEntity">Ob das Objekt, das es darstellt, mit gelöscht wird.</param>
        public DeleteCadObjectCommand(CadGraphicObject graphicObject, bool withEntity)
        {
            _graphicObject = graphicObject;
            WithEntity = withEntity;
        }

        public bool WithEntity { get; private set; }

        public void Execute()
        {
            if (_graphicObject != null)
            {
                _graphicObject.Erase();
            }
        }
    }
}
