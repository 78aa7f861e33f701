using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.CommandModel.Adapter;
using ZalroZo.Engine.CommandModel.Args;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Haustechnik.Entities.Ref;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.EntityModel.Services;
using ZalroZo.CadApi.Services;
using ZalroZo.Haustechnik.Entities.Material.Rohr;
using ZalroZo.Haustechnik.Entities.Schema;
using ZalroZo.Haustechnik.Entities.Schema.Strang;
using ZalroZo.Engine.CommandModel.Undo;
using ZalroZo.EntityModel;
using ZalroZo.Engine;
using System.Windows;
using ZalroZo.Haustechnik.Entities.Graphical;
using ZalroZo.Engine.Actions;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Entities.Schema.Element;

namespace ZalroZo.Haustechnik.Commands.CommandAdapter
{
	public class IstStrangschemaCommandAdapter : Engine.CommandModel.Adapter.CommandAdapter
	{
		public override bool CanExecute(object parameter)
		{
			return true;
		}
	}
}
