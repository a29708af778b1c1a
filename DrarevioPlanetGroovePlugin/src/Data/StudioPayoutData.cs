/*
 * Carries earnings and experience amounts, both long, as a ServerData subclass.
 */
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class StudioPayoutData : ServerData
	{
		public long earnings {
			get;
			set;
		}

		public long experience {
			get;
			set;
		}
	}
}
