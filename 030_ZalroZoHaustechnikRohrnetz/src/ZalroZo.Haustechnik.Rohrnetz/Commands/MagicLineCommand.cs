namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    using ZalroZo.Engine.CommandModel;

    [CommandRegistration("MagicLine")]
    public class MagicLineCommand : SmartPipeCommand
    {
        /// <summary>
        /// Wird beim Starten des PipeCreationssbefehls gecalled
        /// </summary>
        public override void OnStartingCommand()
        {
            this.CommandOptions = new MagicLineOptions();
        }
    }
}
