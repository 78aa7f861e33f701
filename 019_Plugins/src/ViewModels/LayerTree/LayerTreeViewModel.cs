using System.Collections.Generic;
using System.Linq;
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

		private void SetExternLayers()
		{
		}
	}
}
