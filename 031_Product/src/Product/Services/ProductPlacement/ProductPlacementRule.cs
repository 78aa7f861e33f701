/*
 * A generic base that finds products for component type T. GetProducts queries the feature
 * database with the subclass's table name, WHERE clause and parameter values, and throws
 * NoProductFoundException when nothing matches. It then appends fixed accessory articles and the
 * ids that ProductPlacementService resolves for accessory components. ProductPlacementService must
 * be set before FindProducts is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Product.Btl.Catalog;
using Talrovel.Product.Contracts;
using Talrovel.Product.Merkmale;

namespace Talrovel.Product.Services.ProductPlacement
{
    public abstract class ProductPlacementRule<T> : IProductPlacementRule where T : IBauteilMerkmale
    {
        private readonly string _TableName;
        private readonly string _WhereClause;

        protected abstract object[] GetSqlParameterValues(T bauteil);
        public Type BauteilType { get; set; }
        public ProductPlacementService ProductPlacementService { get; set; }

        public virtual ProductId FindProduct(IBauteilMerkmale bauteil)
        {
            throw new NotImplementedException();
        }

        public virtual IEnumerable<ProductId> FindProducts(IBauteilMerkmale bauteil)
        {
            // The cast throws InvalidCastException when the component is not a T; BauteilType
            // exposes T so callers can choose a matching rule. ToList forces the whole lookup to
            // run now.
            return GetProducts((T)bauteil).ToList();
        }

        /// <summary>
        /// Produktunabhängige Zubehör, immer hinzugefügt
        /// </summary>
        protected virtual IEnumerable<ProductId> GetZubehörArtikel(T bauteil)
        {
            yield break;
        }

        /// <summary>
        /// Produktabhängige Zubehör
        /// </summary>
        protected virtual IEnumerable<IBauteilMerkmale>  GetZubehörBauteile(T bauteil)
        {
            yield break;
        }

        /// <summary>
        /// Mächtigste Methode
        /// </summary>
        protected virtual IEnumerable<ProductId> GetProducts(T bauteil)
        {
            // The table name and WHERE clause are checked when the query runs, not in the
            // constructor.
            if (string.IsNullOrEmpty(_TableName) || string.IsNullOrEmpty(_WhereClause))
            {
                throw new InvalidOperationException("Tablename oder WhereClause ungültig.");
            }

            // Table name and WHERE clause are inserted as text; only the values from
            // GetSqlParameterValues are bound as parameters.
            var sql = string.Format("SELECT Hersteller, ArtikelNr From {0} {1}", _TableName, _WhereClause);
            var result = ProductPlacementService.BauteilMerkmaleRepository.GetArtikelId(sql, GetSqlParameterValues(bauteil)).ToList();
            if (result.Count == 0)
            {
                throw new NoProductFoundException(string.Format("Kein passender {0} Artikel verfügbar.", typeof(T).Name));
            }

            var additionalProducts = GetZubehörArtikel(bauteil);
            // The result is ordered as matches, then fixed accessories, then resolved accessory
            // components; for example, 2 matches and 1 accessory give 3 ids plus whatever the
            // components resolve to.
            result.AddRange(additionalProducts);

            var additionalParts = GetZubehörBauteile(bauteil);
            additionalProducts = ProductPlacementService.ResolveProductIds(additionalParts);
            result.AddRange(additionalProducts);

            return result;
        }

        /// <summary>
        /// Bauteil und Datenbasis liegen vor. Vorbereiten.
        /// </summary>
        /// <param name="tableName">Merkmale_...</param>
        /// <param name="whereClause">WHERE ...</param>
        protected ProductPlacementRule(string tableName, string whereClause)
        {
            _TableName = tableName;
            _WhereClause = whereClause;
            // Set from T here, though the public setter lets callers replace it.
            BauteilType = typeof(T);
        }
    }
}
