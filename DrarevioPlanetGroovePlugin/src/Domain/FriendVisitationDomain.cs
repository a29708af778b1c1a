/*
 * Bundles a player balance with a recipe list. Equality needs both members to compare equal, and
 * the hash adds both members to the type name's hash.
 */
using System;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class FriendVisitationDomain : ServerDomain
	{
		public PlayerBalanceDomain playerBalance {
			get;
			set;
		}

		public RecipeDomain[] recipeList {
			get;
			set;
		}

		public FriendVisitationDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is FriendVisitationDomain)) {
				return(false);
			}
			FriendVisitationDomain other = (FriendVisitationDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Unlike the id-keyed domains, there is no single key here: a change to either the
			// balance or the recipe list makes two visits unequal.
			return(Equals(playerBalance, other.playerBalance)
			  && Equals(recipeList, other.recipeList)
			);
		}

		public override Int32 GetHashCode()
		{
			return(GetType().Name.GetHashCode()
			  + GetHashCode(playerBalance)
			  + GetHashCode(recipeList)
			);
		}
	}
}
