using ZalroZo.Engine.CommandModel.Adapter;
using ZalroZo.Engine.Commands;
using ZalroZo.Haustechnik.Constants;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Constants;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels.CommandModel;
using Talrovel.Symbols.Model;
using DriftModel = ZalroZo.Haustechnik.Rohrnetz.Constants.DriftModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter
{
    public class IstBerechnetCommandAdapter : Studio.Engine.CommandModel.Adapter.CommandAdapter
    {
        public override bool CanExecute( object parameter )
        {
            return true;
        }
    }
}
