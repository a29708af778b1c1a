/*
 * Pairs a beat mode with a short fame score.
 */
using System;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Domain;

namespace Drarevio.PlanetGroove.Plugin.Domain
{
	public class FameScoreDomain : ServerDomain
	{
		public BeatMode beatMode {
			get;
			set;
		}

		public Int16 score {
			get;
			set;
		}

		public FameScoreDomain() : base()
		{
		}

		public override bool Equals(object obj)
		{
			if(obj == null || !(obj is FameScoreDomain)) {
				return(false);
			}
			FameScoreDomain other = (FameScoreDomain)obj;
			if(Object.ReferenceEquals(this, other)) {
				return(true);
			}
			// Only beatMode is compared, so two entries for the same beat mode with different
			// scores are equal and hash the same; a set of these holds at most one score per beat
			// mode.
			return(beatMode == other.beatMode);
		}

		public override Int32 GetHashCode()
		{
			return(GetType().Name.GetHashCode()
			  + beatMode.GetHashCode()
			);
		}
	}
}
