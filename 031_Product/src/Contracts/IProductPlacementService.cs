/*
 * Declares a disposable service contract that turns component feature sets into product ids, opens
 * a product database with optional paths, and builds a Stückliste.
 */
using System;
using System.Collections.Generic;
using Talrovel.Product.Merkmale;
using Talrovel.Product.Reports.Materialauszug;

namespace Talrovel.Product.Contracts
{
    public interface IProductPlacementService : IDisposable
    {
        IEnumerable<ProductId> ResolveProductIds(IBauteilMerkmale bauteil);
        IEnumerable<ProductId> ResolveProductIds(IEnumerable<IBauteilMerkmale> bauteile);
        void OpenDatabase(string ktsDbFileName = null, string katalogPath = null);
        Stückliste CreateStückliste(IEnumerable<IBauteilMerkmale> bauteilListe);
    }
}
