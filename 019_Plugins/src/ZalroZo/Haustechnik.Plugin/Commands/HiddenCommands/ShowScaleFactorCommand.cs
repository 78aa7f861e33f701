using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowScaleFactor", Hidden = true)]
    internal class ShowScaleFactorCommand : CadApiCommand
    {
        /// <summary>
        /// Schreibt den Maßstabsfaktor der Zeichnung (Nenner durch Zähler ihres Maßstabs) in die Meldungen des Befehls.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            var haustechnik = ComponentInterface.Instance.Resolve<HaustechnikToolbarViewModel>();
            // The double cast keeps the fraction: 2:5 gives 5 / 2 = 2.5, not 2. A numerator of 0
            // gives Infinity instead of an exception.
            Context.WriteMessage("Maßstabsfaktor: {0}", (double)haustechnik.DrawingScaleDenominator / haustechnik.DrawingScaleNumerator);
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }
    }
}
