/*
 * Comparer that orders premium products by ascending amount.
 */
using System;
using System.Collections.Generic;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
    public class PremiumProductDomainAssistant : IComparer<PremiumProductDomain>
    {
        public PremiumProductDomainAssistant() { }

        int IComparer<PremiumProductDomain>.Compare(PremiumProductDomain me, PremiumProductDomain other)
        {
            // Starts at 1, so a null other ranks before me; me itself must be non-null, or reading
            // its amount throws.
            int diff = 1;
            if (other != null)
            {
                if (other is PremiumProductDomain)
                {
                    diff = me.amount.CompareTo(other.amount);
                }
                else
                {
                    throw new ArgumentException("Unhandled Exception: Argument must be PremiumProductDomain");
                }
            }
            return diff;
        }
    }
}
