/*
 * Command adapter that answers CanExecute with true for any parameter, so this adapter never
 * blocks its command.
 */
using ZalroZo.Engine.CommandModel.Adapter;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter
{
    public class IstBerechnetCommandAdapter : ZalroZo.Engine.CommandModel.Adapter.CommandAdapter
    {
        public override bool CanExecute( object parameter )
        {
            return true;
        }
    }
}
