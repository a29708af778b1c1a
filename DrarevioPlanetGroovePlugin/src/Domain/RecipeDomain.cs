/*
 * Describes a recipe with its product, uniqueness flag, completion count, claimed flag, optional
 * start and end times, and a token list.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class RecipeDomain : ServerDomain
	{
		public Int32 id {
			get;
			set;
		}

		public string name {
			get;
			set;
		}

		public ProductDomain product {
			get;
			set;
		}

		public Boolean unique {
			get;
			set;
		}

		public Int16 completed {
			get;
			set;
		}

		public Boolean claimed {
			get;
			set;
		}

		public DateTime? startAt {
			get;
			set;
		}

		public DateTime? endAt {
			get;
			set;
		}

		public TokenDomain[] tokenList {
			get;
			set;
		}

		public RecipeDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is RecipeDomain)) {
				return(false);
			}
			RecipeDomain other = (RecipeDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Identity is the integer id alone, so two recipes with the same id but a different
			// completion count or claimed flag are equal.
			return(id == other.id);
		}

		public override Int32 GetHashCode()
		{
			// Because id is an Int32 value type, this hash cannot fail on a missing key the way
			// the string-keyed domains can.
			return(GetType().Name.GetHashCode()
			  + id.GetHashCode()
			);
		}
	}
}
