/*
 * Dialog view model carrying a TrassenLayout and the LogicalLayers offered for it; XmlIgnore keeps
 * AvailableLayers out of XML serialization.
 */
using System.Collections.Generic;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Engine.ViewModels;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Haustechnik.LayerModel;
using System.Collections;
using System.Xml.Serialization;

namespace ZalroZo.Haustechnik.ViewModels
{
	public class TrassenLayoutEditorViewModel : DialogViewModel
	{
		public TrassenLayout TrassenLayout { get; set; }
		[XmlIgnore]
		public IEnumerable<LogicalLayer> AvailableLayers { get; set; }
	}
}
