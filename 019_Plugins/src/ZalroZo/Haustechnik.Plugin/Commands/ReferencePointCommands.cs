using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.EntityModel.ConstraintModel;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.EntityModel.Entities.HaustechnikEntities;

namespace ZalroZo.Haustechnik.Commands
{
  internal class ErstelleReferenzPunktCommand : HaustechnikCommand
  {
    public override void ExecuteNonInteractive()
    {
    }
  }
}
