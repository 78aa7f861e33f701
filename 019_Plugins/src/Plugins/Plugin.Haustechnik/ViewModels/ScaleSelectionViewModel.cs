/*
 * Dialog view model holding the available ScaleItems, the selected and the manually entered item,
 * and an error count. Its OK button can always execute, whatever is selected.
 */
using System;
using System.Collections.ObjectModel;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.ServiceLocator;

namespace ZalroZo.Haustechnik.ViewModels
{
	public class ScaleSelectionViewModel : DialogViewModel
	{
		public ObservableCollection<ScaleItem> AvailableItems { get; set; }

		public ScaleItem SelectedItem { get; set; }
		public ScaleItem ManualScaleItem { get; set; }

		public Int32 NumberOfErrors { get; set; }

		protected override bool OkButtonCanExecute()
		{
			return true;
		}
	}
}
