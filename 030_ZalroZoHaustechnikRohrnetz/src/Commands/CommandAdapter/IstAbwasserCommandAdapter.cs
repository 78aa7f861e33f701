/*
 * Command adapter whose CanExecute returns true for every parameter, so this adapter itself never
 * reports the command as unavailable.
 */
using System;
using ZalroZo.Engine.CommandModel.Adapter;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter
{
    public class IstAbwasserCommandAdapter : ZalroZo.Engine.CommandModel.Adapter.CommandAdapter
    {
        public override bool CanExecute(
            Object parameter )
        {
            return true;
        }
    }
}
