/*
 * Registers "UpdateLabelling" with the IstBerechnetCommandAdapter. It adds no behaviour of its
 * own: all logic comes from BeschrifteZeichnungCommand, which receives the label service through
 * the constructor.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;

    [CommandRegistration("UpdateLabelling", CommandAdapterType = typeof(IstBerechnetCommandAdapter))]
    public class AnpassenBeschriftungCommand : BeschrifteZeichnungCommand
    {
        public AnpassenBeschriftungCommand(IBeschriftungsService beschriftungsService)
            : base(beschriftungsService)
        {
        }
    }
}
