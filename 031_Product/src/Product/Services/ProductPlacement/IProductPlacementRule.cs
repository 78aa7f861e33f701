using System;
using System.Collections.Generic;
using Talrovel.Product.Contracts;
using Talrovel.Product.Merkmale;

namespace Talrovel.Product.Services.ProductPlacement
{
    /// <summary>
    /// Eine Regel, welche zu den Merkmalen eines Bauteiltyps die passenden Artikel findet.
    /// </summary>
    public interface IProductPlacementRule
    {
        /// <summary>
        /// Der Typ der Bauteile, für welche die Regel gilt.
        /// </summary>
        Type BauteilType { get; }

        /// <summary>
        /// Der Dienst, bei dem die Regel angemeldet ist.
        /// </summary>
        ProductPlacementService ProductPlacementService { get; set; }

        /// <summary>
        /// Returns one matching article for the characteristics of a component of type BauteilType.
        /// </summary>
        ProductId FindProduct(IBauteilMerkmale bauteil);

        /// <summary>
        /// ResolveProductIds uses this. It fills in Bauteil and an Anzahl of 1 on results that
        /// leave them unset.
        /// </summary>
        IEnumerable<ProductId> FindProducts(IBauteilMerkmale bauteil);
    }
}
