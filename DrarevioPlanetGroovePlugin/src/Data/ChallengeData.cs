/*
 * Carries a challenge id, its target and a ChallengeStatus as a ServerData subclass.
 */
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class ChallengeData : ServerData
	{
		public string id {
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
	}
}
