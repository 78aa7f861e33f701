/*
 * Carries the Katalog sequence for product placement; nothing here checks or sorts its order.
 */
using System.Collections.Generic;
using Talrovel.Product.Btl.Catalog;

namespace Talrovel.Product.Services.ProductPlacement
{
    public class ProductPlacementOptions
    {
        /// <summary>
        /// Kataloge nach Priorität aufgelistet.
        /// </summary>
        public IEnumerable<Katalog> Kataloge { get; set; }
    }
}
