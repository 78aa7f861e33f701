/*
 * Registers a hidden "AddÜberSprünge" command that hands the active CAD document to the crossing
 * optimisation rule.
 */
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.AddÜberSprüngeCommand
{
    [CommandRegistration("AddÜberSprünge",Hidden = true)]
    class AddÜberSprüngeCommand : HaustechnikCommand
    {
        private readonly KreuzungsOptimierungsRegel _kreuzungsOptimierungsRegel;

        public AddÜberSprüngeCommand(KreuzungsOptimierungsRegel kreuzungsOptimierungsRegel)
        {
            _kreuzungsOptimierungsRegel = kreuzungsOptimierungsRegel;
        }

        public override void ExecuteNonInteractive()
        {
            // All the work is done by the injected rule, which receives the document.
            _kreuzungsOptimierungsRegel.Execute(CadDocument);
        }
    }
}
