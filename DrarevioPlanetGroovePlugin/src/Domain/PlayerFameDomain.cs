/*
 * Holds a player's fame total and a fame decay time that may be null.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class PlayerFameDomain : ServerDomain
	{
		public int fame {
			get;
			set;
		}

		public DateTime? fameDecayAt {
			get;
			set;
		}

		public PlayerFameDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is PlayerFameDomain)) {
				return(false);
			}
			PlayerFameDomain other = (PlayerFameDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Both the fame value and the decay time take part, so the same fame with a different
			// decay time makes two instances unequal.
			return(fame == other.fame
			  && Equals(fameDecayAt, other.fameDecayAt)
			);
		}

		public override Int32 GetHashCode()
		{
			// fame is an int and is hashed directly, while the nullable decay time goes through
			// the base helper.
			return(GetType().Name.GetHashCode()
			  + fame.GetHashCode()
			  + GetHashCode(fameDecayAt)
			);
		}
	}
}
