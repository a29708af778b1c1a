/*
 * Provides one shared factory object that hands out typed server clients. Each getter passes a
 * Type to the base GetServer and casts the result with "as", so an object of another type comes
 * back as null instead of throwing. The instance is built by a static initializer and the
 * constructor is private, so Instance is the only way to reach the factory.
 */
using Drarevio.PlanetGroove.Common;
using Drarevio.PlanetGroove.Plugin.Api;

namespace Drarevio.PlanetGroove.Plugin
{
	public sealed class DomainServerFactory : ServerFactory
	{
		/// <summary>
		/// A static readonly initializer runs once when the type is initialized, and the runtime
		/// guarantees this even across threads, so Instance always returns the same object.
		/// </summary>
		private static readonly DomainServerFactory _instance = new DomainServerFactory();

		public static DomainServerFactory Instance {
			get {
				return(_instance);
			}
		}

		/// <summary>
		/// Private so no second factory can be constructed; all access goes through Instance.
		/// </summary>
		private DomainServerFactory()
		{
		}

		/// <summary>
		/// Callers should check for null, since "as" yields null when GetServer returns null or an
		/// object that is not a GameServer.
		/// </summary>
		public GameServer GetGameServer()
		{
			return(GetServer(typeof(GameServer)) as GameServer);
		}

		public PlayerServer GetPlayerServer()
		{
			return(GetServer(typeof(PlayerServer)) as PlayerServer);
		}

		public InventoryServer GetInventoryServer()
		{
			return(GetServer(typeof(InventoryServer)) as InventoryServer);
		}

		public RecipeServer GetRecipeServer()
		{
			return(GetServer(typeof(RecipeServer)) as RecipeServer);
		}

		/// <summary>
		/// Returns the server whose Check and SaveProgress coroutines post to the task service.
		/// TaskServer's constructor is protected, so this code never calls it directly.
		/// </summary>
		public TaskServer GetTaskServer()
		{
			return(GetServer(typeof(TaskServer)) as TaskServer);
		}

		public FriendServer GetFriendServer()
		{
			return(GetServer(typeof(FriendServer)) as FriendServer);
		}

		public LeaderboardServer GetLeaderboardServer()
		{
			return(GetServer(typeof(LeaderboardServer)) as LeaderboardServer);
		}

		public StudioServer GetStudioServer()
		{
			return(GetServer(typeof(StudioServer)) as StudioServer);
		}

		public StudioSurfaceServer GetStudioSurfaceServer()
		{
			return(GetServer(typeof(StudioSurfaceServer)) as StudioSurfaceServer);
		}

		public StudioItemServer GetStudioItemServer()
		{
			return(GetServer(typeof(StudioItemServer)) as StudioItemServer);
		}

		public StudioContractServer GetStudioContractServer()
		{
			return(GetServer(typeof(StudioContractServer)) as StudioContractServer);
		}

		public MusicTrackServer GetMusicTrackServer()
		{
			return(GetServer(typeof(MusicTrackServer)) as MusicTrackServer);
		}

		public DanceServer GetDanceServer()
		{
			return(GetServer(typeof(DanceServer)) as DanceServer);
		}

		public ChallengeServer GetChallengeServer()
		{
			return(GetServer(typeof(ChallengeServer)) as ChallengeServer);
		}

		/// <summary>
		/// Every getter follows the same pattern, so supporting a new server type means adding one
		/// more getter that passes its Type.
		/// </summary>
		public ProductServer GetProductServer()
		{
			return(GetServer(typeof(ProductServer)) as ProductServer);
		}

		/// <summary>
		/// Like the other getters, this one keeps no reference of its own, so whether callers get
		/// the same instance each time depends on GetServer.
		/// </summary>
		public PaymentServer GetPaymentServer()
		{
			return(GetServer(typeof(PaymentServer)) as PaymentServer);
		}
	}
}
