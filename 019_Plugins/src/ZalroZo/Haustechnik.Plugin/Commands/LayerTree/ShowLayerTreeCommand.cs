using System.Linq;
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

    /// <summary>
    /// Schaltet die Layer der Zeichnung nach den Haken des Layerbaums ein oder aus.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      // Only layer nodes under the Gewerk nodes are applied, so layers missing from the tree keep
      // their visibility.
      foreach (LayerTreeNode layerNode in ViewModel.RootNodeGewerke.GewerkChildNodes.SelectMany(gewerk => gewerk.LayerChildNodes))
      {
        // Each layer is looked up again by id, and layers no longer in the document are skipped.
        CadLayer layer = Context.CurrentDocument.GetLayer(layerNode.CadLayer.Id);
        if (layer != null)
          layer.Visible = layerNode.IsChecked == true;
      }
    }

    /// <summary>
    /// Zeigt den Layerbaum über den Dialogdienst des Studios.
    /// </summary>
    public override void GetUserInput(ref bool Cancel)
    {
      Cancel = ViewModel.ShowDialog() != true;
    }

    public override void OnStartingCommand()
    {
      // A fresh tree is built from the active document on every run.
      ViewModel = new LayerTreeViewModel(Context.CurrentDocument);
    }

    public override void OnTerminatingCommand()
    {
    }
  }
}
