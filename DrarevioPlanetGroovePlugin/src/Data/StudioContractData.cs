/*
 * Links a staff string of a given StaffOrigin to a placement for a ContractDuration, as a
 * ServerData subclass.
 */
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class StudioContractData : ServerData
	{
		public StaffOrigin origin {
			get;
			set;
		}

		public string staff {
			get;
			set;
		}

		public ContractDuration duration {
			get;
			set;
		}

		public string placement {
			get;
			set;
		}
	}
}
