using Drarevio.PlanetGroove.Common;
using Drarevio.PlanetGroove.Editor.Api;

namespace Drarevio.PlanetGroove.Editor {
	/// <summary>
	/// The factory to create the planet groove editor server.
	/// </summary>
	public sealed class EditorServerFactory : ServerFactory {
		#region singleton
		/// <summary>
		/// The instance.
		/// </summary>
		private static readonly EditorServerFactory _instance = new EditorServerFactory();

		/// <summary>
		/// Return the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		public static EditorServerFactory Instance {
			// Created when the type is first used and shared by every caller.
			get {
				return _instance;
			}
		}

		/// <summary>
		/// Singleton; Create the editor server factory.
		/// </summary>
		private EditorServerFactory() {
		}
		#endregion singleton

		#region get server method
		/// <summary>
		/// Return the asset server.
		/// </summary>
		/// <returns>The asset server.</returns>
		public AssetServer GetAssetServer() {
			// The cast throws if the base factory gives back something other than an AssetServer
			// for this key.
			return (AssetServer)GetServer(typeof(AssetServer));
		}
		#endregion get server method
	}
}
