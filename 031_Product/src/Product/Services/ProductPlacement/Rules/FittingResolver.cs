/*
 * Binds ProductPlacementRule to IVentil components and hands the base its table name and WHERE
 * clause, which the base checks and uses in GetProducts.
 */
using Talrovel.Product.Contracts;
using Talrovel.Product.Merkmale;

namespace Talrovel.Product.Services.ProductPlacement.Rules
{
    internal class FittingResolver : ProductPlacementRule<IVentil>
    {
        private const string TableName = "Merkmale_...";
        private const string WhereClause = "WHERE ...";

        public FittingResolver()
            : base(TableName, WhereClause)
        {
        }

        protected override object[] GetSqlParameterValues(IVentil bauteil)
        {
            throw new System.NotImplementedException();
        }
    }
}
