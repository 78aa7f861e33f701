/*
 * A smart-erase-fixable entity error type that declares no members of its own.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using ZalroZo.EntityModel;

    public class StrangsymbolOhneEtagenZuordnungError : EntityErrorWithSmartEraseEntityFix
    {
    }
}
