/*
 * Pairs a recipe token string with a short quantity.
 */
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class TokenData : ServerData
	{
		public string recipeToken {
			get;
			set;
		}

		public short quantity {
			get;
			set;
		}
	}
}
