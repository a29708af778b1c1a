/*
 * Comparer that orders products by currency, then level, then cost, each ascending, and consults
 * each later key only when all earlier keys tie.
 */
using System;
using System.Collections.Generic;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
    public class ProductDomainAssistant : IComparer<ProductDomain>
    {
        public ProductDomainAssistant() { }

        int IComparer<ProductDomain>.Compare(ProductDomain me, ProductDomain other)
        {
            // This initial 1 is returned unchanged when other is null, so me ranks after it.
            int diff = 1;
            if (other != null)
            {
                if (other is ProductDomain)
                {
                    diff = me.currency.CompareTo(other.currency);
                    if (diff == 0)
                    {
                        diff = me.level.CompareTo(other.level);
                        if (diff == 0)
                        {
                            diff = me.cost.CompareTo(other.cost);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("Unhandled Exception: Argument must be ProductDomain");
                }
            }
            return diff;
        }
    }
}
