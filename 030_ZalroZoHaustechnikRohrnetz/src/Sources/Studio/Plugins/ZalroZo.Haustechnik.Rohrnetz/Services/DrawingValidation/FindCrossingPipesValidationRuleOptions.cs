/*
 * Empty subclass of ValidationRuleOption; it adds no members and carries only what the base class
 * defines.
 */
using Talrovel.Services.UserInterface;
using ZalroZo.Haustechnik.Rohrnetz.Properties;
using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    public class FindCrossingPipesValidationRuleOptions : ValidationRuleOption
    {
    }
}
