/*
 * Wraps the Player/Studio/Contract service as three Unity coroutines. They post form data through
 * the DomainServer base, wait for the reply and pass event args to OnServerEvent. Each method
 * follows the same order: log the call, build a WWWForm that starts with the session, create the
 * request, yield until it completes, log the elapsed seconds, then parse the reply with
 * DomainMapper. Failed extraction, conversion or parsing is only logged and raises no event. The
 * methods do nothing unless iterated, so they must be run as coroutines for the request to be sent
 * and awaited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Drarevio.Domain.Common;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using Drarevio.PlanetGroove.Common.Constant;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class StudioContractServer : DomainServer
	{
		/// <summary>
		/// Service name handed to the DomainServer base; the endpoint names such as listactive are
		/// passed separately to CreateRequest.
		/// </summary>
		private const string SERVICE_NAME = "Player/Studio/Contract";

		/// <summary>
		/// Protected, so only a derived class or code inside this class can create an instance.
		/// </summary>
		protected StudioContractServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}

		/// <summary>
		/// Asks for the contracts active in the session and, on success, raises a
		/// StudioContractEventArgs carrying the parsed list.
		/// </summary>
		public IEnumerator ListActive(string session)
		{
			string action = "ListActive";
			string[] msgContextParams = new string[] { "session" };
			LogMessage(LogType.Log, action, GetLogMessage(msgContextParams), session);
			WWWForm formData = new WWWForm();
			formData.AddField("session", session);
			WWW request = CreateRequest("listactive", formData);
			// This holds the start time, not an end time; subtracting it after the yield gives the
			// round-trip seconds logged below.
			var timeToEnd = Time.realtimeSinceStartup;
			// Suspends the coroutine until the WWW request finishes, so nothing after this runs
			// before the reply or error is in.
			yield return request;

			LogMessage(LogType.Log, action, GetLogMessage(msgContextParams, "({0} seconds) ", 1),
				Time.realtimeSinceStartup - timeToEnd, session);
			string response = null;
			string failMessage = GetLogMessage(msgContextParams, "Fail with ");
			// ExtractResponseData decides success and fills response; a false result skips parsing
			// and only logs an error.
			if (ExtractResponseData(request, out response))
			{
				// Parse the response
				try {
					IList<StudioContractDomain> parsedResponse =
						DomainMapper.ParseList<StudioContractDomain>(response, "{\"StudioContractWrapper\":");
					OnServerEvent(new StudioContractEventArgs(parsedResponse));
				} catch (DomainException de) {
					// Only DomainException is caught; any other exception from parsing or from
					// OnServerEvent escapes the coroutine.
					LogException(de, action, failMessage, session);
				}
			}
			else
			{
				LogMessage(LogType.Error, action, failMessage, session);
			}
		}

		/// <summary>
		/// Serializes the contract to JSON first and contacts the server only when that produced a
		/// non-empty string.
		/// </summary>
		public IEnumerator HireActive(string session, StudioContractData contract)
		{
			string action = "HireActive";
			string[] msgContextParams = new string[] { "session", "contract" };
			string toSend = null;
			try {
				// If ToJson throws, toSend stays null, the call is logged as a conversion error,
				// and the method ends with no request and no event.
				toSend = DomainMapper.ToJson(contract, "{\"StudioContractData\":");
				LogMessage(LogType.Log, action, GetLogMessage(msgContextParams), session, contract);
			} catch (DomainException de) {
				LogException(de, action, GetLogMessage(msgContextParams, "Conversion error with "), session, contract);
			}
			
			if (!String.IsNullOrEmpty(toSend))
			{
				WWWForm formData = new WWWForm();
				formData.AddField("session", session);
				formData.AddField("contractData", toSend);
				WWW request = CreateRequest("hireactive", formData);
				var timeToEnd = Time.realtimeSinceStartup;
				yield return request;

				LogMessage(LogType.Log, action, GetLogMessage(msgContextParams, "({0} seconds) ", 1),
					Time.realtimeSinceStartup - timeToEnd, session, contract);
				string response = null;
				string failMessage = GetLogMessage(msgContextParams, "Fail with ");
				if (ExtractResponseData(request, out response))
				{
					// Parse the response
					try {
						// The reply is parsed as one change object, using the
						// HEADER_NESTED_DOMAIN_STUDIO_CONTRACT_CHANGE constant in addition to the
						// wrapper prefix.
						StudioContractChangeDomain parsedResponse =
							DomainMapper.ParseObject<StudioContractChangeDomain>(
								response, "{\"StudioContractChangeWrapper\":", HEADER_NESTED_DOMAIN_STUDIO_CONTRACT_CHANGE);
						OnServerEvent(new StudioContractEventArgs(parsedResponse));
					} catch (DomainException de) {
						LogException(de, action, failMessage, session, contract);
					}
				}
				else
				{
					LogMessage(LogType.Error, action, failMessage, session, contract);
				}
			}
		}

		/// <summary>
		/// Claims a payout for one staff member; as in HireActive, the payout details must
		/// serialize to a non-empty JSON string before any request is made.
		/// </summary>
		public IEnumerator ClaimActive(string session, StaffOrigin origin, string staff, StudioPayoutData payoutDetails)
		{
			string action = "ClaimActive";
			string[] msgContextParams = new string[] { "session", "origin", "staff", "payout details" };
			string toSend = null;
			try {
				toSend = DomainMapper.ToJson(payoutDetails, "{\"StudioPayoutData\":");
				LogMessage(LogType.Log, action, GetLogMessage(msgContextParams),
					session, origin, staff, payoutDetails);
			} catch (DomainException de) {
				LogException(de, action, GetLogMessage(msgContextParams, "Conversion error with "),
					session, origin, staff, payoutDetails);
			}
			
			if (!String.IsNullOrEmpty(toSend))
			{
				WWWForm formData = new WWWForm();
				formData.AddField("session", session);
				// For example, an origin whose char value is 'A' is sent as the one-character
				// string "A".
				formData.AddField("origin", CharEnum.GetCharValue(origin).ToString()); // Use char to reduce network footprint
				formData.AddField("staff", staff);
				formData.AddField("payoutData", toSend);
				WWW request = CreateRequest("claimactive", formData);
				var timeToEnd = Time.realtimeSinceStartup;
				yield return request;

				LogMessage(LogType.Log, action, GetLogMessage(msgContextParams, "({0} seconds) ", 1),
					Time.realtimeSinceStartup - timeToEnd, session, origin, staff, payoutDetails);
				string response = null;
				string failMessage = GetLogMessage(msgContextParams, "Fail with ");
				if (ExtractResponseData(request, out response))
				{
					// Parse the response
					try {
						// The reply is a player balance rather than contract data, and the event
						// args built from origin, staff and that balance are handed to
						// OnServerEvent.
						PlayerBalanceDomain parsedResponse =
							DomainMapper.ParseObject<PlayerBalanceDomain>
								(response, PlayerBalanceDomain.HEADER_WRAPPER);
						OnServerEvent(new StudioContractEventArgs(origin, staff, parsedResponse));
					} catch (DomainException de) {
						LogException(de, action, failMessage, session, origin, staff, payoutDetails);
					}
				}
				else
				{
					LogMessage(LogType.Error, action, failMessage, session, origin, staff, payoutDetails);
				}
			}
		}
	}
}
