using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.GebaeudeModel;
using Talrovel.Services.UserInterface.StandardDialogs;

namespace ZalroZo.Haustechnik.Commands
{
  internal class ErstelleReferenzPunktCommand : HaustechnikCommand
  {
    public override void ExecuteNonInteractive()
    {
    }
  }
}
