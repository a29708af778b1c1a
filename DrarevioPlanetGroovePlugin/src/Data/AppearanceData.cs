/*
 * Holds an appearance number together with flags for purchasing it and wearing it now.
 */
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class AppearanceData : ServerData
	{
		public long appearance {
			get;
			set;
		}

		public bool purchase {
			get;
			set;
		}

		public bool wearNow {
			get;
			set;
		}
	}
}
