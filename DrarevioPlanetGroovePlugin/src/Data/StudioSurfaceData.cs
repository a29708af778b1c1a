/*
 * Describes a surface by number, with an integer position and size on both X and Y, as ServerData.
 */
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class StudioSurfaceData : ServerData
	{
		public long surface {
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

		public int sizeX {
			get;
			set;
		}

		public int sizeY {
			get;
			set;
		}
	}
}
