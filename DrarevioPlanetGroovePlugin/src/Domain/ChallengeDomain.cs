/*
 * Describes a challenge with its source and target, the stage, track and beat mode it is played
 * on, its status and the times it was issued and expires.
 */
using System;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class ChallengeDomain : ServerDomain
	{
		public string id {
			get;
			set;
		}

		public DanceStageDomain danceStage {
			get;
			set;
		}

		public MusicTrackDomain musicTrack {
			get;
			set;
		}

		public BeatMode beatMode {
			get;
			set;
		}

		public string source {
			get;
			set;
		}

		public string target {
			get;
			set;
		}

		public ChallengeStatus status {
			get;
			set;
		}

		public DateTime challengedAt {
			get;
			set;
		}

		public DateTime expiredAt {
			get;
			set;
		}

		public ChallengeDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is ChallengeDomain)) {
				return(false);
			}
			ChallengeDomain other = (ChallengeDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Equality uses only id, so a copy whose status or expiry has changed still equals the
			// earlier one and can replace it in a keyed collection.
			return(id == other.id);
		}

		public override Int32 GetHashCode()
		{
			// Hashes only the type name and id, so a status change never moves an instance to
			// another hash bucket.
			return(GetType().Name.GetHashCode()
			  + id.GetHashCode()
			);
		}
	}
}
