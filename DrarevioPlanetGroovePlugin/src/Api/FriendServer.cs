/*
 * Sends friend operations to the "Player/Friend" service as Unity coroutines that must be run by
 * the caller, for example with StartCoroutine. Each method follows the same path: it serializes
 * its input to JSON, posts it in a form with the session, waits for the response and logs the
 * elapsed time. It then extracts and parses the response and reports the result through
 * OnServerEvent as a FriendEventArgs. Any failure is only logged and raises no event. The session
 * is sent for real but is written as "***" in every log line.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common.Data;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class FriendServer : DomainServer
	{
		/// <summary>
		/// Passed to the base constructor as the service this server talks to.
		/// </summary>
		private const string SERVICE_NAME = "Player/Friend";

		/// <summary>
		/// Protected, so only derived classes can create an instance.
		/// </summary>
		protected FriendServer(string host, int port): base(host, port, SERVICE_NAME)
		{}

		///<summary>
		/// Contact server for retrieving player info for list of friend ids
		///</summary>
		public IEnumerator List(string session, IList<string> friendList)
		{
			string method = "List";
			string[] parameters = new string[]{"session", "friend list"};
			// Log lines get this placeholder instead of the session; the real session goes only
			// into the form field.
			string maskedSession = "***";

			string friendListJson = null;

			try
			{
				// The ids are serialized with a "String" wrapper header; if this throws,
				// friendListJson stays null.
				friendListJson = DomainMapper.ToJsonList
					(
						friendList,
						"{\"String\":"
					);

				this.LogMessage(LogType.Log, method, GetLogMessage(parameters, null), maskedSession, ServerData.ToString(friendList));
			}
			catch(DomainException e)
			{
				// A conversion error is logged here rather than rethrown, and the null JSON stops
				// the request below.
				this.LogException(e, method, GetLogMessage(parameters, "Conversion error with "), maskedSession, ServerData.ToString(friendList));
			}

			// Sends nothing when the JSON is null or empty, so a failed conversion ends the
			// coroutine with no request and no event.
			if(!string.IsNullOrEmpty(friendListJson))
			{
				WWWForm data = new WWWForm();
				data.AddField("session", session);
				data.AddField("friendList", friendListJson);

				WWW request = CreateRequest("list", data);

				// realtimeSinceStartup keeps counting regardless of Time.timeScale, so the logged
				// duration is wall-clock time.
				float requestTime = Time.realtimeSinceStartup;

				// Yielding the WWW suspends the coroutine until the download finishes.
				yield return request;

				// Logs the round trip; for example, a start of 12.40 and a finish of 13.15 logs
				// 0.75 seconds.
				this.LogMessage(LogType.Log, method, GetLogMessage(parameters, "({0} seconds) ", 1), (Time.realtimeSinceStartup - requestTime), maskedSession, ServerData.ToString(friendList));

				string responseJson = null;
				string failMessage = GetLogMessage(parameters, "Fail with ");

				// When this returns false the response is treated as failed and only a warning is
				// logged.
				if(this.ExtractResponseData(request, out responseJson))
				{
					try
					{
						// The reply is expected under a "FriendWrapper" header and parsed into a
						// list of FriendDomain.
						IList<FriendDomain> friends = DomainMapper.ParseList<FriendDomain>
							(
								responseJson,
								"{\"FriendWrapper\":"
							);

						// Raised only after a successful parse, so listeners never receive a
						// partial result.
						this.OnServerEvent(new FriendEventArgs(friends));
					}
					catch(DomainException e)
					{
						this.LogException(e, method, failMessage, maskedSession, ServerData.ToString(friendList));
					}
				}
				else
				{
					this.LogMessage(LogType.Warning, method, failMessage, maskedSession, ServerData.ToString(friendList));
				}
			}
		}

		///<summary>
		/// Contact server for changing favorite for list of friend ids
		///</summary>
		public IEnumerator Favorite(string session, IList<FriendData> friendList)
		{
			string method = "Favorite";
			string[] parameters = new string[]{"session", "friend list"};
			string maskedSession = "***";

			string friendListJson = null;

			try
			{
				// Unlike List, this call passes the nested-data header as well, so each FriendData
				// is serialized together with its nested data.
				friendListJson = DomainMapper.ToJsonList
					(
						friendList,
						"{\"FriendData\":",
						HEADER_NESTED_DATA_FRIEND
					);

				this.LogMessage(LogType.Log, method, GetLogMessage(parameters, null), maskedSession, ServerData.ToString(friendList));
			}
			catch(DomainException e)
			{
				this.LogException(e, method, GetLogMessage(parameters, "Conversion error with "), maskedSession, ServerData.ToString(friendList));
			}

			if(!string.IsNullOrEmpty(friendListJson))
			{
				WWWForm data = new WWWForm();
				data.AddField("session", session);
				// The server field is named friendDataList here, not friendList as in List.
				data.AddField("friendDataList", friendListJson);

				WWW request = CreateRequest("favorite", data);

				float requestTime = Time.realtimeSinceStartup;

				yield return request;

				this.LogMessage(LogType.Log, method, GetLogMessage(parameters, "({0} seconds) ", 1), (Time.realtimeSinceStartup - requestTime), maskedSession, ServerData.ToString(friendList));

				string responseJson = null;
				string failMessage = GetLogMessage(parameters, "Fail with ");

				if(this.ExtractResponseData(request, out responseJson))
				{
					// Success raises an event that carries only the FAVORITE action; nothing from
					// the response body is passed on.
					this.OnServerEvent(new FriendEventArgs(FriendEventArgs.Actions.FAVORITE));
				}
				else
				{
					this.LogMessage(LogType.Warning, method, failMessage, maskedSession, ServerData.ToString(friendList));
				}
			}
		}

		///<summary>
		/// Contact server for update friend visitation
		///</summary>
		public IEnumerator Visit(string session, FriendData friend)
		{
			string method = "Visit";
			string[] parameters = new string[]{"session", "friend"};
			string maskedSession = "***";

			string friendJson = null;

			try
			{
				// Serializes a single friend the same way Favorite serializes each list item.
				friendJson = DomainMapper.ToJson
					(
						friend,
						"{\"FriendData\":",
						HEADER_NESTED_DATA_FRIEND
					);

				this.LogMessage(LogType.Log, method, GetLogMessage(parameters, null), maskedSession, friend);
			}
			catch(DomainException e)
			{
				this.LogException(e, method, GetLogMessage(parameters, "Conversion error with "), maskedSession, friend);
			}

			if(!string.IsNullOrEmpty(friendJson))
			{
				WWWForm data = new WWWForm();
				data.AddField("session", session);
				// A null friend that makes serialization throw leaves friendJson null, so this
				// form is never sent.
				data.AddField("friendData", friendJson);

				WWW request = CreateRequest("visit", data);

				float requestTime = Time.realtimeSinceStartup;

				yield return request;

				this.LogMessage(LogType.Log, method, GetLogMessage(parameters, "({0} seconds) ", 1), (Time.realtimeSinceStartup - requestTime), maskedSession, friend);

				string responseJson = null;
				string failMessage = GetLogMessage(parameters, "Fail with ");

				if(this.ExtractResponseData(request, out responseJson))
				{
					try
					{
						// Parses the reply into a FriendVisitationDomain, using the nested-domain
						// header for its inner data.
						FriendVisitationDomain friendVisitation = DomainMapper.ParseObject<FriendVisitationDomain>
							(
								responseJson,
								"{\"FriendVisitationDomain\":",
								HEADER_NESTED_DOMAIN_FRIEND_VISITATION
							);

						// The event pairs the friend that was sent with the visitation returned by
						// the server.
						this.OnServerEvent(new FriendEventArgs(friend, friendVisitation));
					}
					catch(DomainException e)
					{
						this.LogException(e, method, failMessage, maskedSession, friend);
					}
				}
				else
				{
					this.LogMessage(LogType.Warning, method, failMessage, maskedSession, friend);
				}
			}
		}
	}
}
