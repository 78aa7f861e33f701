/*
 * An entity error with the smart-erase fix base, adding no members.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using ZalroZo.EntityModel;

    public class ShortCircuitErrorMessage : EntityErrorWithSmartEraseEntityFix
    {
    }
}
