namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Beschriftung.Styles;
    using ZalroZo.EntityModel.Commands;
    using ZalroZo.EntityModel.Notification;

    [CommandRegistration("MoveLabelling")]
    class VerschiebeBeschriftungCommand : SmartMoveEntityCommand
    {
    }
}
