/*
 * Dialog state holding a CAD document, the CadLine objects offered as pipes and the selected one;
 * it has no logic of its own.
 */
using System.Collections.Generic;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz.ViewModels
{
    public class ListAllPipesViewModel : DialogViewModel
    {
        public CadDocument CadDocument { get; set; }

        public IEnumerable<CadLine> AvailablePipes { get; set; }

        public CadLine SelectedPipe { get; set; }
    }
}
