using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    /// <summary>
    /// Zusätzliche Settings für die FindOpenConnectionsValidationsRule.
    /// </summary>
    public class FindOpenConnectionsValidationRuleOptions : ValidationRuleOption
    {
    }
}
