/*
 * Describes a friend with gender, level, favorite flag, crate count and a crate reset time that
 * may be null.
 */
using System;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class FriendDomain : ServerDomain
	{
		public string friend {
			get;
			set;
		}

		public Gender gender {
			get;
			set;
		}

		public Int16 level {
			get;
			set;
		}

		public Boolean favorite {
			get;
			set;
		}

		public Int16 crates {
			get;
			set;
		}

		public DateTime? crateResetAt {
			get;
			set;
		}

		public FriendDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is FriendDomain)) {
				return(false);
			}
			FriendDomain other = (FriendDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Identity is the friend string only, so level, crates and the other fields can differ
			// between instances that are equal.
			return(friend == other.friend);
		}

		public override Int32 GetHashCode()
		{
			// Hashes the type name plus friend, matching Equals, so changing level or crates
			// leaves the hash unchanged.
			return(GetType().Name.GetHashCode()
			  + friend.GetHashCode()
			);
		}
	}
}
