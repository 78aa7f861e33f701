/*
 * Binds ProductPlacementRule to IRohr components and hands the base its table name and WHERE
 * clause, which GetProducts later uses.
 */
using System;
using Talrovel.Product.Merkmale;

namespace Talrovel.Product.Services.ProductPlacement.Rules
{
    internal class PipeResolver : ProductPlacementRule<IRohr>
    {
        private const string TableName = "Merkmale_...";
        private const string WhereClause = "WHERE ...";

        public PipeResolver()
            : base(TableName, WhereClause)
        {
        }

        protected override object[] GetSqlParameterValues(IRohr bauteil)
        {
            throw new NotImplementedException();
        }
    }
}
