/*
 * An entity error with a smart-erase fix, whose private helper zooms the document to its parent
 * entity.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using ZalroZo.EntityModel;

    public class KurzschlussErrorMessage : EntityErrorWithSmartEraseEntityFix
    {
        private void ZoomEntity()
        {
            ParentEntity.CadDocument.Zoom(ParentEntity.Handle);
        }
    }
}
