using Drarevio.Domain.Common;

namespace Drarevio.PlanetGroove.Editor.Constant {
	/// <summary>
	/// The enumeration of asset bucket.
	/// </summary>
	public enum AssetBucket {
		/// <summary>
		/// Unknown.
		/// </summary>
        [StringValue("")]
        UNKNOWN,

		/// <summary>
		/// Development.
		/// </summary>
		[StringValue("planetgroove-sg-asset-dev")]
		DEVELOPMENT,

		/// <summary>
		/// Staging.
		/// </summary>
		[StringValue("planetgroove-asset-staging")]
		STAGING,

		/// <summary>
		/// Production.
		/// </summary>
		[StringValue("planetgroove-asset-prod")]
		PRODUCTION,
	}
}
