using System.Collections.Generic;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;

using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Common {
	/// <summary>
	/// The domain server, base of the plugin's servers.
	/// </summary>
	public abstract class DomainServer : PlanetGrooveServer {
		/// <summary>
		/// The domain name.
		/// </summary>
		private const string DOMAIN_NAME = "PlanetGroove";

		#region form field constant
		/// <summary>
		/// The form field for the session id.
		/// </summary>
		internal const string HEADER_SESSION = "session";

		/// <summary>
		/// The form field for the avatar id.
		/// </summary>
		internal const string HEADER_AVATAR = "avatar";

		/// <summary>
		/// The log tag for the inventory.
		/// </summary>
		internal const string HEADER_INVENTORY = "inventory";

		/// <summary>
		/// The form field for the inventory data.
		/// </summary>
		internal const string HEADER_INVENTORY_DATA = "inventoryData";

		/// <summary>
		/// The form field for the leaderboard type.
		/// </summary>
		internal const string HEADER_LEADER_BOARD_TYPE = "type";
		#endregion form field constant

		#region log constant
		/// <summary>
		/// The log prefix for the elapsed seconds, taking format index 0.
		/// </summary>
		internal const string LOG_WITH_ELAPSED = "({0} seconds) ";

		/// <summary>
		/// The log prefix for a failure.
		/// </summary>
		internal const string LOG_WITH_ERROR = "Fail with ";
		#endregion log constant

		#region header constant
		private const string HEADER_COUNTRY = CountryDomain.HEADER_WRAPPER;
		private const string HEADER_SKIN_COLOR = "{\"SkinColorWrapper\":";
		private const string HEADER_AVATAR_APPEARANCE = "{\"AvatarAppearanceWrapper\":";
		private const string HEADER_APPEARANCE = "{\"AppearanceWrapper\":";
		private const string HEADER_PLAYER_BALANCE = PlayerBalanceDomain.HEADER_WRAPPER;
		private const string HEADER_STUDIO = "{\"StudioWrapper\":";
		private const string HEADER_STUDIO_ITEM = StudioItemDomain.HEADER_WRAPPER;
		private const string HEADER_STUDIO_CONTRACT = "{\"StudioContractWrapper\":";
		private const string HEADER_FAME_SCORE = "{\"FameScoreWrapper\":";
		private const string HEADER_TOKEN = "{\"TokenWrapper\":";
		private const string HEADER_PRODUCT = "{\"ProductWrapper\":";
		private const string HEADER_RECIPE = "{\"RecipeWrapper\":";
		private const string HEADER_TASK = "{\"TaskWrapper\":";
		private const string HEADER_TASK_REWARD = "{\"TaskRewardWrapper\":";
		private const string HEADER_DANCE_STAGE = "{\"DanceStageWrapper\":";
		private const string HEADER_MUSIC_TRACK = "{\"MusicTrackWrapper\":";
		private const string HEADER_MUSIC_TRACK_BEAT = "{\"MusicTrackBeatWrapper\":";
		private const string HEADER_TOKEN_DATA = "{\"TokenData\":";

		/// <summary>
		/// The header of the music track beat list, whose items are each wrapped in
		/// HEADER_NESTED_DOMAIN_MUSIC_TRACK_BEAT.
		/// </summary>
		internal const string HEADER_NESTED_WRAP_LIST_MUSIC_TRACK_BEAT = "{\"MusicTrackBeatListWrapper\":";

		/// <summary>
		/// The nested headers for the player domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_PLAYER =
			new string[] {
				HEADER_COUNTRY,
				HEADER_SKIN_COLOR
			};

		/// <summary>
		/// The nested headers for the avatar domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_AVATAR =
			new string[] {
				HEADER_SKIN_COLOR,
				HEADER_AVATAR_APPEARANCE
			};

		/// <summary>
		/// The nested headers for the global setting domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_GLOBAL_SETTING =
			new string[] {
				HEADER_STUDIO_ITEM,
				HEADER_FAME_SCORE,
				HEADER_TOKEN
			};

		/// <summary>
		/// The nested headers for the appearance change domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_APPEARANCE_CHANGE =
			new string[] {
				HEADER_APPEARANCE,
				HEADER_PLAYER_BALANCE
			};

		/// <summary>
		/// The nested headers for the recipe domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_RECIPE =
			new string[] {
				HEADER_PRODUCT,
				HEADER_TOKEN
			};

		/// <summary>
		/// The nested headers for the dance stage domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_DANCE_STAGE =
			new string[] {
				HEADER_TOKEN
			};

		/// <summary>
		/// The nested headers for the items of the music track beat list.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_MUSIC_TRACK_BEAT =
			new string[] {
				HEADER_MUSIC_TRACK_BEAT
			};

		/// <summary>
		/// The nested headers for the dance result domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_DANCE_RESULT =
			new string[] {
				HEADER_PLAYER_BALANCE,
				HEADER_RECIPE,
				HEADER_PRODUCT,
				HEADER_TOKEN
			};

		/// <summary>
		/// The nested headers for the friend visitation domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_FRIEND_VISITATION =
			new string[] {
				HEADER_PLAYER_BALANCE,
				HEADER_RECIPE,
				HEADER_PRODUCT,
				HEADER_TOKEN
			};

		/// <summary>
		/// The nested headers for the payment domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_PAYMENT =
			new string[] {
				HEADER_PLAYER_BALANCE
			};

		/// <summary>
		/// The nested headers for the studio change domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_STUDIO_CHANGE =
			new string[] {
				HEADER_STUDIO,
				HEADER_PLAYER_BALANCE
			};

		/// <summary>
		/// The nested headers for the studio item change domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_STUDIO_ITEM_CHANGE =
			new string[] {
				HEADER_STUDIO_ITEM,
				HEADER_PLAYER_BALANCE
			};

		/// <summary>
		/// The nested headers for the studio mess change domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_STUDIO_MESS_CHANGE =
			new string[] {
				HEADER_PLAYER_BALANCE
			};

		/// <summary>
		/// The nested headers for the studio contract change domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_STUDIO_CONTRACT_CHANGE =
			new string[] {
				HEADER_STUDIO_CONTRACT,
				HEADER_PLAYER_BALANCE
			};

		/// <summary>
		/// The nested headers for the task change domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_TASK_CHANGE =
			new string[] {
				HEADER_TASK,
				HEADER_TASK_REWARD,
				HEADER_PRODUCT,
				HEADER_STUDIO_ITEM,
				HEADER_PLAYER_BALANCE
			};

		/// <summary>
		/// The nested headers for the challenge domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DOMAIN_CHALLENGE =
			new string[] {
				HEADER_DANCE_STAGE,
				HEADER_MUSIC_TRACK,
				HEADER_TOKEN
			};

		/// <summary>
		/// The nested headers for the friend data.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DATA_FRIEND =
			new string[] {
				HEADER_TOKEN_DATA
			};

		/// <summary>
		/// The nested headers for the dance score data.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_DATA_DANCE_SCORE =
			new string[] {
				HEADER_TOKEN_DATA
			};
		#endregion header constant

		#region constructor
		/// <summary>
		/// Create the domain server.
		/// </summary>
		/// <param name="host">The server host.</param>
		/// <param name="port">The server port.</param>
		/// <param name="serviceName">The service name.</param>
		protected DomainServer(string host, int port, string serviceName)
			: base(host, port, DOMAIN_NAME, serviceName) {
		}
		#endregion constructor

		#region handle response method
		/// <summary>
		/// handle the response message.
		/// </summary>
		/// <param name="requestURL">The request URL.</param>
		/// <param name="message">The response message.</param>
		protected override void HandleResponseMessage(string requestURL, string message) {
			IList<DomainServerMessage> messageList =
				DomainMapper.ParseList<DomainServerMessage>(
					message,
					HEADER_MESSAGE,
					HEADER_NESTED_MESSAGE
				);

			// A reply that yields no messages is logged as an error and raises no event.
			if (messageList == null || messageList.Count == 0) {
				LogMessage(LogType.Error, requestURL, "Invalid Message Data Received <{0}>", message);
				return;
			}

			LogMessage(LogType.Warning, requestURL, "Message Data Received <{0}>", message);
			OnServerEvent(new DomainServerMessageEventArgs(messageList));
		}
		#endregion handle response method
	}
}
