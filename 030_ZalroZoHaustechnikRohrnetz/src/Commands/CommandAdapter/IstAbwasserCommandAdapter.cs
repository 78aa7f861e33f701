using System;
using ZalroZo.Engine.CommandModel.Adapter;
using ZalroZo.Haustechnik.Constants;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Constants;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels.CommandModel;
using Talrovel.Symbols.Model;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter
{
    public class IstAbwasserCommandAdapter : Studio.Engine.CommandModel.Adapter.CommandAdapter
    {
        public override bool CanExecute(
            Object parameter )
        {
            return true;
        }
    }
}
