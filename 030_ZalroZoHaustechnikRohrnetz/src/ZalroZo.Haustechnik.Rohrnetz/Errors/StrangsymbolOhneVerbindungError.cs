/*
 * A plain entity error type that adds nothing to its base class.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using ZalroZo.EntityModel;

    public class StrangsymbolOhneVerbindungError : EntityError
    {
    }
}
