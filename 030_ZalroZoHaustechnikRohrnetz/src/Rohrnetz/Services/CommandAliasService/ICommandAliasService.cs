/*
 * Declares one read-only string, the alias for starting the schema generator.
 */
using Unity;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.CommandAliasService
{
    public interface ICommandAliasService
    {
        string StartSchemageneratorAlias { get; }
    }
}
