/*
 * Holds a dance result as ServerData: the stage, music track and beat mode it belongs to, with
 * score, fame, earnings, experience and a token list.
 */
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class DanceScoreData : ServerData
	{
		public string danceStage {
			get;
			set;
		}

		public long musicTrack {
			get;
			set;
		}

		public BeatMode beatMode {
			get;
			set;
		}

		public long score {
			get;
			set;
		}

		public short fame {
			get;
			set;
		}

		public long earnings {
			get;
			set;
		}

		public long experience {
			get;
			set;
		}

		public TokenData[] tokenList {
			get;
			set;
		}
	}
}
