/*
 * Defines FilterRule, a named rule that reports whether it is required, and FilterRuleRepository,
 * which indexes a set of rules by Name.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.Product.Services.ProductPlacement.Rules.Filter
{
    public abstract class FilterRule
    {
        public string Name { get; set; }

        public abstract Boolean IsRequired();

        protected FilterRule()
        {
        }
    }

    class FilterRuleRepository
    {
        public Dictionary<string, FilterRule> FilterRules { get; set; }

        public FilterRuleRepository(FilterRule[] rules)
        {
            FilterRules = new Dictionary<string, FilterRule>();
            foreach (var rule in rules)
            {
                // Dictionary.Add throws ArgumentException on a duplicate name and
                // ArgumentNullException on a null name.
                FilterRules.Add(rule.Name, rule);
            }
        }
    }
}
