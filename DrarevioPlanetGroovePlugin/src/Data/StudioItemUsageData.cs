/*
 * Pairs a placement string with a long cashbox value as ServerData.
 */
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class StudioItemUsageData : ServerData
	{
		public string placement {
			get;
			set;
		}

		public long cashbox {
			get;
			set;
		}
	}
}
