using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Haustechnik.GebaeudeModel;

namespace ZalroZo.Haustechnik.Commands
{
    internal class StarteEtagenGeneratorCommand : HaustechnikCommand
    {
        private EtagenGenerator _LevelGenerator { get; set; }

        public StarteEtagenGeneratorCommand(EtagenGenerator levelGenerator)
        {
        }

        public StarteEtagenGeneratorCommand()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }

    [CommandRegistrationAttribute("CreateLevelFrame")]
    internal class ErstelleEtagenRahmenCommand : HaustechnikCommand
    {
        public ErstelleEtagenRahmenCommand()
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
