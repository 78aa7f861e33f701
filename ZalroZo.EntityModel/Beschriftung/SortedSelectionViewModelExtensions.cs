using System.Collections.Generic;
using System.Linq;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Merkmale, die in einer sortierten Auswahl gewählt sind.
    /// </summary>
    public static class SortedSelectionViewModelExtensions
    {
        /// <summary>
        /// Die gewählten Beschriftungsmerkmale in ihrer Reihenfolge.
        /// </summary>
        public static IEnumerable<BeschriftungsVariable> GetSelectedItems(this SortedSelectionViewModel viewModel)
        {
            return viewModel.SelectedItems.OfType<BeschriftungsVariable>().ToList();
        }
    }
}
