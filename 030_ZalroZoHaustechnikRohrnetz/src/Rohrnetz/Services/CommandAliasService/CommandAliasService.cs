using ZalroZo.Haustechnik.Events;
using ZalroZo.Haustechnik.Rohrnetz.Events;
using ZalroZo.Services.EventAggregationService;
using Microsoft.Practices.Unity;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.CommandAliasService
{
    public interface ICommandAliasService
    {
        string StartSchemageneratorAlias { get; }
    }
}
