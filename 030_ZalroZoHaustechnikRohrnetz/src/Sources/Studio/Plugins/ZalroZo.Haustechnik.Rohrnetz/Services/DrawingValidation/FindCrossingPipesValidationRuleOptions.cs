using Talrovel.Services.UserInterface;
using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    public class FindCrossingPipesValidationRuleOptions : ValidationRuleOption
    {
    }
}
