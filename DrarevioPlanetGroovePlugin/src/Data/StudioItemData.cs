/*
 * Puts an item at a placement with integer X and Y positions and an ItemRotation, and carries a
 * purchase flag alongside.
 */
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class StudioItemData : ServerData
	{
		public long item {
			get;
			set;
		}

		public string placement {
			get;
			set;
		}

		public int positionX {
			get;
			set;
		}

		public int positionY {
			get;
			set;
		}

		public ItemRotation rotation {
			get;
			set;
		}

		public bool purchase {
			get;
			set;
		}
	}
}
