using System.Linq.Expressions;
using System.Windows;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.ViewModels.LayerTree;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("ShowLayerTree")]
  internal class ShowLayerTreeCommand : HaustechnikCommand
  {
    public LayerTreeViewModel ViewModel { get; set; }
    private CadLayer _ActiveLayer;

    public override void ExecuteNonInteractive()
    {
    }

    public override void GetUserInput(ref bool Cancel)
    {
    }

    public override void OnStartingCommand()
    {
    }

    public override void OnTerminatingCommand()
    {
    }
  }
}
