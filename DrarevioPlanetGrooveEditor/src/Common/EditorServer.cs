using System.Collections.Generic;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common;
using Drarevio.PlanetGroove.Editor.Domain;
using Drarevio.PlanetGroove.Editor.Event;

using UnityEngine;

namespace Drarevio.PlanetGroove.Editor.Common {
	/// <summary>
	/// The editor server.
	/// </summary>
	public abstract class EditorServer : PlanetGrooveServer {
		/// <summary>
		/// The domain name.
		/// </summary>
		private const string DOMAIN_NAME = "PlanetGrooveEditor";

		#region header constant
		/// <summary>
		/// The header for the asset domain.
		/// </summary>
		internal const string HEADER_DOMAIN_ASSET = "{\"AssetWrapper\":";

		/// <summary>
		/// The header for the asset group domain.
		/// </summary>
		internal const string HEADER_DOMAIN_ASSET_GROUP = "{\"AssetGroupWrapper\":";

		/// <summary>
		/// The nested headers for the asset group domain.
		/// </summary>
		internal static readonly string[] HEADER_NESTED_ASSET_GROUP =
			new string[] {
				HEADER_DOMAIN_ASSET
			};
		#endregion header constant

		#region constructor
		/// <summary>
		/// Create the editor server.
		/// </summary>
		/// <param name="host">The server host.</param>
		/// <param name="port">The server port.</param>
		/// <param name="serviceName">The service name.</param>
		protected EditorServer(string host, int port, string serviceName)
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
			// The reply is parsed as a list of messages wrapped under the message header; nested
			// message parts use the header list from the base class.
			IList<EditorServerMessage> messageList =
				DomainMapper.ParseList<EditorServerMessage>(
					message,
					HEADER_MESSAGE,
					HEADER_NESTED_MESSAGE
				);

			// A reply that yields no messages is logged as an error and raises no event, so
			// listeners never see an empty or null list from here.
			if (messageList == null || messageList.Count == 0) {
				LogMessage(LogType.Error, requestURL, "Invalid Message Data Received <{0}>", message);
				return;
			}

			// Server messages are logged as warnings, not errors, since they are handed on to
			// listeners to deal with.
			LogMessage(LogType.Warning, requestURL, "Message Data Received <{0}>", message);
			// Listeners get the whole parsed list in one event rather than one event per message.
			OnServerEvent(new EditorServerMessageEventArgs(messageList));
		}
		#endregion handle response method
	}
}
