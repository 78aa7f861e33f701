using ZalroZo.Engine.CommandModel;

using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.EntityModel.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{       
    [CommandRegistration("EditRoofDrain")]
    public class EditDachEntwaesserung : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
        }
    }
}
