/*
 * An entity error that also holds an arrow marker entity in a public field.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Entities.MarkerEntities;

    public class KreuzstückErrorMessage : EntityError
    {
        public ArrowMarkerEntity Marker;
    }
}
