using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Settings;

namespace ZalroZo.Haustechnik.ViewModels.LayerTree
{
	public class LayerTreeViewModel : DialogViewModel
	{
		public List<LayersByGewerk> LayersByGewerk { get; private set; }

		public GewerkTreeNode RootNodeGewerke { get; set; }

		/// <summary>
		/// Der Layerbaum der Zeichnung: die Layer je Gewerk und die externen Layer der Zeichnung.
		/// </summary>
		public LayerTreeViewModel(CadDocument drawing)
		{
			DrawingContext = drawing;
			// SetExternLayers subtracts the gewerk layers, so it must run after SetLayersByGewerk.
			// The root node is built last so it includes the "Extern" group.
			SetLayersByGewerk();
			SetExternLayers();
			RootNodeGewerke = new GewerkTreeNode(LayersByGewerk);
		}

		private void SetLayersByGewerk()
		{
			//Partitioniert Gewerk-LogicalLayer-Listen nach Gewerken und erstellt für jede Partition ein LayersByGewerk-Objekt.
			LayersByGewerk =
				(from l in LogicalLayerSettings.Instance.Layers
				 where l.IsVisible
				 group l by l.Gewerk into g
				 orderby g.Key.Bezeichnung
				 select new LayersByGewerk(g.Key, g.ToList())).ToList();
		}

		/// <summary>
		/// Fasst die Layer der Zeichnung, die kein Gewerk kennt, unter "Extern" zusammen.
		/// </summary>
		private void SetExternLayers()
		{
			// Layers are matched by id, not by reference. Except also drops duplicate drawing
			// layers.
			var externLayers = ((CadDocument)DrawingContext).Layers.Except(LayersByGewerk.SelectMany(gewerk => gewerk.CadLayers), new LayerIdEqualityComparer()).ToList();
			// The "Extern" group is appended after the sorted groups, so it is always last. It is
			// added only when it has layers.
			if (externLayers.Any())
				LayersByGewerk.Add(new LayersByGewerk(new GewerkSetting("Extern"), externLayers.Select(layer => new LayerSetting(layer, null))));
		}
	}
}
