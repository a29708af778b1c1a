/*
 * An inventory entry made of a ProductType, a product number and a short quantity, which caps it
 * at 32767.
 */
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class InventoryData : ServerData
	{
		public ProductType type {
			get;
			set;
		}

		public long product {
			get;
			set;
		}

		public short quantity {
			get;
			set;
		}
	}
}
