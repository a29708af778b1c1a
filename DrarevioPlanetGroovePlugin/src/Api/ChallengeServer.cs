/*
 * Talks to the challenge service of the game's server through the base class's request, logging
 * and event helpers. Decline and Acknowledge both run through Answer and differ only in the
 * command sent and the action reported. List reads the reply through DomainMapper, using the
 * ChallengeWrapper header and the challenge nested headers from DomainServer. Each method is an
 * iterator, so nothing is sent or logged until a caller such as MonoBehaviour.StartCoroutine steps
 * through it.
 */
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using Drarevio.PlanetGroove.Plugin.Common;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	/// <summary>
	/// Client for the "Player/Challenge" service. Each command is a coroutine that raises one
	/// ChallengeEventArgs on success; on failure it only logs.
	/// </summary>
	public class ChallengeServer : DomainServer
	{
		
		#region Constants
		
		private const string SERVICE_NAME	= "Player/Challenge";
		
		private const string HEADER_CHALLENGE	= "challenge";
		
		#endregion
		
		
		
		#region Constructor
		
		/// <summary>
		/// Protected, so only a derived class can create this server; the service name is fixed
		/// here and not given by the caller.
		/// </summary>
		protected ChallengeServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}
		
		#endregion
		
		
		#region R/W Commands
		public IEnumerator Decline(string session, string challenge)
		{
			return Answer("Decline", "decline", ChallengeEventArgs.Actions.DECLINE, session, challenge);
		}
		
		public IEnumerator Acknowledge(string session, string challenge)
		{
			return Answer("Acknowledge", "acknowledge", ChallengeEventArgs.Actions.ACKNOWLEGE, session, challenge);
		}
		
		/// <summary>
		/// Posts the session and the challenge id; any reply that can be extracted counts as
		/// success, as in Logout.
		/// </summary>
		private IEnumerator Answer(string methodName, string command, ChallengeEventArgs.Actions action, string session, string challenge)
		{
			string[] logKeys							= new string[]{HEADER_SESSION, HEADER_CHALLENGE};
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session, challenge);
			
			WWWForm wwwForm							= new WWWForm();
			wwwForm.AddField(HEADER_SESSION, session);
			wwwForm.AddField(HEADER_CHALLENGE, challenge);

			WWW www									= CreateRequest(command, wwwForm);
			// Read just before the yield, so the logged time covers the wait for the reply;
			// realtimeSinceStartup is not scaled by Time.timeScale.
			float startRequestTime					= Time.realtimeSinceStartup;
			yield return www;
			
			// The elapsed seconds go first so they fill index 0 of LOG_WITH_ELAPSED, ahead of the
			// logged field values.
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session, challenge);
			
			string responseData						= null;
			if (ExtractResponseData(www, out responseData))
			{
				OnServerEvent(new ChallengeEventArgs(action));
			}
			else
				LogMessage(LogType.Warning, methodName, GetLogMessage(logKeys, LOG_WITH_ERROR), session, challenge);
		}
		#endregion R/W Commands
		
		
		#region Read Only Commands
		public IEnumerator List(string session)
		{
			const string methodName						= "List";
			string[] logKeys							= new string[]{HEADER_SESSION};
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session);
			
			WWWForm wwwForm							= new WWWForm();
			wwwForm.AddField(HEADER_SESSION, session);

			WWW www									= CreateRequest("list", wwwForm);
			float startRequestTime					= Time.realtimeSinceStartup;
			yield return www;
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session);
			
			string responseData						= null;
			string failMessage						= GetLogMessage(logKeys, LOG_WITH_ERROR);
			if (ExtractResponseData(www, out responseData))
			{
				try
				{
					// The reply must start with the ChallengeWrapper header and end with }, else
					// DomainException; inside it, {"DanceStageWrapper": x} reads as x. For
					// example, {"ChallengeWrapper":[]} unwraps to [], which gives an empty list,
					// and that still raises the event.
					IList<ChallengeDomain> domainList	= DomainMapper.ParseList<ChallengeDomain>(responseData, "{\"ChallengeWrapper\":", HEADER_NESTED_DOMAIN_CHALLENGE);
					OnServerEvent(new ChallengeEventArgs(domainList));
				}
				catch (DomainException e)
				{	
					// An unreadable reply is only logged here, with the session, and raises no
					// event.
					LogException(e, methodName, failMessage, session);
				}
			}
			else
				LogMessage(LogType.Warning, methodName, failMessage, session);
		}
		#endregion Read Only Commands
		
	}
}
