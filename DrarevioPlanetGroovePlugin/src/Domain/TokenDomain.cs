/*
 * Describes a token with name, asset, amount, blank flag, drop chance and quantity, the numbers
 * all held as Int16.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class TokenDomain : ServerDomain
	{
		public string id {
			get;
			set;
		}

		public string name {
			get;
			set;
		}

		public string asset {
			get;
			set;
		}

		public Int16 amount {
			get;
			set;
		}

		public Boolean blank {
			get;
			set;
		}

		public Int16 dropChance {
			get;
			set;
		}

		public Int16 quantity {
			get;
			set;
		}

		public TokenDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is TokenDomain)) {
				return(false);
			}
			TokenDomain other = (TokenDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Only id is compared, so tokens that differ in quantity or drop chance but share an
			// id are equal.
			return(id == other.id);
		}

		public override Int32 GetHashCode()
		{
			// Hashes the type name and id alone, matching Equals, so equal tokens always share a
			// hash.
			return(GetType().Name.GetHashCode()
			  + id.GetHashCode()
			);
		}
	}
}
