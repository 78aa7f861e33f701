/*
 * Registers "MoveLabelling". All of its behaviour comes from SmartMoveEntityCommand.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Commands;

    [CommandRegistration("MoveLabelling")]
    class VerschiebeBeschriftungCommand : SmartMoveEntityCommand
    {
    }
}
