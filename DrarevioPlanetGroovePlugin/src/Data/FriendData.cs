/*
 * Holds a friend identifier string with a favorite flag, a crates-found count, earnings,
 * experience and an array of TokenData.
 */
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class FriendData : ServerData
	{
		public string friend {
			get;
			set;
		}

		public bool favorite {
			get;
			set;
		}

		public short cratesFound {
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
