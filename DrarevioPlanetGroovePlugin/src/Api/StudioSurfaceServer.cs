/*
 * Wraps the Player/Studio/Surface service as Unity coroutines that list active surfaces, place a
 * batch of surfaces and unlock one surface. Each call logs its arguments, posts a WWWForm holding
 * the session through CreateRequest, and yields until the request completes. It then logs the
 * elapsed seconds and either raises a StudioSurfaceEventArgs through OnServerEvent or logs an
 * error. PlaceActive serializes its list before sending and skips the request when that fails.
 * Unlock and ListActive send their arguments as plain form fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common.Data;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class StudioSurfaceServer : DomainServer
	{
		private const string SERVICE_NAME = "Player/Studio/Surface";

		protected StudioSurfaceServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}

		/// <summary>
		/// Same flow as the contract listing, but the reply is parsed into StudioSurfaceDomain
		/// items under the surface wrapper prefix.
		/// </summary>
		public IEnumerator ListActive(string session)
		{
			string action = "ListActive";
			string[] msgContextParams = new string[] { "session" };
			LogMessage(LogType.Log, action, GetLogMessage(msgContextParams), session);
			WWWForm formData = new WWWForm();
			formData.AddField("session", session);
			WWW request = CreateRequest("listactive", formData);
			var timeToEnd = Time.realtimeSinceStartup;
			yield return request;

			LogMessage(LogType.Log, action, GetLogMessage(msgContextParams, "({0} seconds) ", 1),
				Time.realtimeSinceStartup - timeToEnd, session);
			string response = null;
			string failMessage = GetLogMessage(msgContextParams, "Fail with ");
			if (ExtractResponseData(request, out response))
			{
				// Parse the response
				try {
					IList<StudioSurfaceDomain> parsedResponse =
						DomainMapper.ParseList<StudioSurfaceDomain>(response, "{\"StudioSurfaceWrapper\":");
					OnServerEvent(new StudioSurfaceEventArgs(parsedResponse));
				} catch (DomainException de) {
					LogException(de, action, failMessage, session);
				}
			}
			else
			{
				LogMessage(LogType.Error, action, failMessage, session);
			}
		}

		/// <summary>
		/// Sends the whole list in one request as a single JSON string in the surfaceDataList
		/// field.
		/// </summary>
		public IEnumerator PlaceActive(string session, IList<StudioSurfaceData> surfaceList)
		{
			string action = "PlaceActive";
			string[] msgContextParams = new string[] { "session", "surface list" };
			string toSend = null;
			try {
				// A DomainException here leaves toSend null, so the guard below skips the request
				// and no event is raised.
				toSend = DomainMapper.ToJsonList(surfaceList, "{\"StudioSurfaceData\":");
				LogMessage(LogType.Log, action, GetLogMessage(msgContextParams),
					session, ServerData.ToString<StudioSurfaceData>(surfaceList));
			} catch (DomainException de) {
				LogException(de, action, GetLogMessage(msgContextParams, "Conversion error with "),
					session, ServerData.ToString<StudioSurfaceData>(surfaceList));
			}
			
			if (!String.IsNullOrEmpty(toSend))
			{
				WWWForm formData = new WWWForm();
				formData.AddField("session", session);
				formData.AddField("surfaceDataList", toSend);
				WWW request = CreateRequest("placeactive", formData);
				var timeToEnd = Time.realtimeSinceStartup;
				yield return request;

				LogMessage(LogType.Log, action, GetLogMessage(msgContextParams, "({0} seconds) ", 1),
					Time.realtimeSinceStartup - timeToEnd, session, ServerData.ToString<StudioSurfaceData>(surfaceList));
				string response = null;
				string failMessage = GetLogMessage(msgContextParams, "Fail with ");
				// The response body is not parsed here; success alone raises an event tagged
				// PLACE_ACTIVE, carrying no data from the server.
				if (ExtractResponseData(request, out response))
				{
					OnServerEvent(new StudioSurfaceEventArgs(StudioSurfaceEventArgs.Actions.PLACE_ACTIVE));
				}
				else
				{
					LogMessage(LogType.Error, action, failMessage, session, ServerData.ToString<StudioSurfaceData>(surfaceList));
				}
			}
		}

		/// <summary>
		/// Unlocks one surface by its numeric id, sent as a decimal string (42 becomes "42"), and
		/// reports the resulting player balance.
		/// </summary>
		public IEnumerator Unlock(string session, long surface)
		{
			string action = "Unlock";
			string[] msgContextParams = new string[] { "session", "surface" };
			LogMessage(LogType.Log, action, GetLogMessage(msgContextParams), session, surface);
			WWWForm formData = new WWWForm();
			formData.AddField("session", session);
			formData.AddField("surface", surface.ToString());
			
			WWW request = CreateRequest("unlock", formData);
			var timeToEnd = Time.realtimeSinceStartup;
			yield return request;

			LogMessage(LogType.Log, action, GetLogMessage(msgContextParams, "({0} seconds) ", 1),
				Time.realtimeSinceStartup - timeToEnd, session, surface);
			string response = null;
			string failMessage = GetLogMessage(msgContextParams, "Fail with ");
			if (ExtractResponseData(request, out response))
			{
				// Parse the response
				try {
					PlayerBalanceDomain parsedResponse =
						DomainMapper.ParseObject<PlayerBalanceDomain>(response, PlayerBalanceDomain.HEADER_WRAPPER);
					// The event args carry both the requested surface id and the parsed balance.
					OnServerEvent(new StudioSurfaceEventArgs(surface, parsedResponse));
				} catch (DomainException de) {
					// Parse failures are logged with the same message as a failed request, so the
					// two cases look alike in the log.
					LogException(de, action, failMessage, session, surface);
				}
			}
			else
			{
				LogMessage(LogType.Error, action, failMessage, session, surface);
			}
		}
	}
}
