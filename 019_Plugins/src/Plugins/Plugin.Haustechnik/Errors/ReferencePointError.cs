/*
 * Declares an EntityError subtype with no members, internal by default to this assembly.
 */
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Haustechnik.ServiceLocator;

namespace ZalroZo.Haustechnik.Errors
{
    class ReferencePointError : EntityError
    {
    }
}
