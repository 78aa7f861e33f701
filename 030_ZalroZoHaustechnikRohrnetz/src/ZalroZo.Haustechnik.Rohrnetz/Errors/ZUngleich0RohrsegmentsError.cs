/*
 * A marker entity error type with no members beyond those of EntityError.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Errors
{
    using ZalroZo.EntityModel;

    public class ZUngleich0RohrsegmentsError : EntityError
    {
    }
}
