/*
 * An entity error with an erase fix, whose private ZoomNext zooms the document to its parent
 * entity.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using ZalroZo.EntityModel;

    public class RohrnetzEntityWithoutConnectionsError : EntityErrorWithEraseEntityFix
    {
        private void ZoomNext()
        {
            ParentEntity.CadDocument.Zoom(ParentEntity.Handle);
        }
    }
}
