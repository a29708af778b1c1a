/*
 * Describes a player's avatar: gender, skin colour and appearance list. HEADER_WRAPPER gives the
 * JSON prefix the server wraps it in. Identity rests on the player string alone.
 */
using System;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class AvatarDomain : ServerDomain
	{
		/// <summary>
		/// The header the server wraps this domain in.
		/// </summary>
		public const string HEADER_WRAPPER = "{\"AvatarWrapper\":";

		public string player {
			get;
			set;
		}

		public Gender gender {
			get;
			set;
		}

		public SkinColorDomain skinColor {
			get;
			set;
		}

		public AvatarAppearanceDomain[] appearanceList {
			get;
			set;
		}

		public AvatarDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is AvatarDomain)) {
				return(false);
			}
			AvatarDomain other = (AvatarDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Only player is compared, so two avatars for the same player with different gender,
			// skin colour or appearance still count as equal; for example, a hash set keeps just
			// one of them.
			return(player == other.player);
		}

		public override Int32 GetHashCode()
		{
			// Hashes the type name and player only, which matches Equals: objects that are equal
			// share a hash.
			return(GetType().Name.GetHashCode()
			  + player.GetHashCode()
			);
		}
	}
}
