/*
 * Command adapter whose CanExecute returns true for any parameter, so this adapter never disables
 * its command; execution itself is left to the base CommandAdapter.
 */
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.CommandModel.Adapter;
using ZalroZo.Engine.CommandModel.Args;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.EntityModel;
using ZalroZo.Engine;
using System.Windows;
using ZalroZo.CadApi;

namespace ZalroZo.Haustechnik.Commands.CommandAdapter
{
	public class IstGrundrissCommandAdapter : Engine.CommandModel.Adapter.CommandAdapter
	{
		public override bool CanExecute(object parameter)
		{
			return true;
		}
	}
}
