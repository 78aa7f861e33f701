/*
 * Empties the favourites of the symbol library through the view model passed to the constructor;
 * the command asks for no input.
 */
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using Talrovel.Symbols;
using Talrovel.Util;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("ClearFavourites")]
    internal class ClearFavouritesCommand : StudioCommand
    {
        readonly SymbolLibraryViewModel _SymbolLibraryViewModel;

        public ClearFavouritesCommand(SymbolLibraryViewModel symbolLibraryViewModel)
        {
            _SymbolLibraryViewModel = symbolLibraryViewModel;
        }


        public override void ExecuteNonInteractive()
        {
            _SymbolLibraryViewModel.ClearFavourites();
        }
    }
}
