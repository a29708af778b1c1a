/*
 * Groups an appearance list with a player balance. Two instances are equal only when both members
 * compare equal, and the hash covers the same two members, so equal objects hash alike.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class AppearanceChangeDomain : ServerDomain
	{
		public AppearanceDomain[] appearanceList {
			get;
			set;
		}

		public PlayerBalanceDomain playerBalance {
			get;
			set;
		}

		public AppearanceChangeDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			// The null and type checks run first, so comparing with null or with another domain
			// type returns false before any member is read.
			if(obj == null || !(obj is AppearanceChangeDomain)) {
				return(false);
			}
			AppearanceChangeDomain other = (AppearanceChangeDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			return(Equals(appearanceList, other.appearanceList)
			  && Equals(playerBalance, other.playerBalance)
			);
		}

		public override Int32 GetHashCode()
		{
			// The type name's hash is added to the member hashes, so an instance with the same
			// member values as another domain type still starts from a different base.
			return(GetType().Name.GetHashCode()
			  + GetHashCode(appearanceList)
			  + GetHashCode(playerBalance)
			);
		}
	}
}
