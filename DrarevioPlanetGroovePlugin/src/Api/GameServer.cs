/*
 * Fetches reference data for the "Game" service as Unity coroutines: the list of countries, the
 * list of locales, the global settings and one avatar. Each method logs the call and builds a
 * WWWForm with the session, plus the avatar id where one is needed. It then creates the request
 * through the inherited CreateRequest, yields until the request finishes, logs the elapsed time
 * and tries to extract and parse the body. Results reach callers only through OnServerEvent with a
 * GameEventArgs. An extraction failure or a DomainException is logged instead, and no event is
 * raised.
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
	public class GameServer : DomainServer
	{
		
		#region Constants
		
		private const string SERVICE_NAME	= "Game";
		
		#endregion
		
		
		
		#region Constructor
		
		/// <summary>
		/// Protected, so instances come only from derived types or from code inside this class.
		/// </summary>
		protected GameServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}
		
		#endregion
		
		
		//
		// Number: 8xx
		// 
		#region Read Only Commands
		public IEnumerator ListCountry(string session)
		{
			const string methodName						= "ListCountry";
			string[] logKeys							= new string[]{HEADER_SESSION};
			
			// The body of an iterator does not run until the enumerator is first advanced, so this
			// log line marks when the coroutine starts, not when ListCountry was called.
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session);
			
			WWWForm wwwForm							= new WWWForm();
			wwwForm.AddField(HEADER_SESSION, session);

			WWW www									= CreateRequest("listcountries", wwwForm);
			// The timestamp is taken after the request is created and before the yield, so the
			// logged elapsed time covers the wait. For example, starting at 12.0 s and resuming at
			// 12.35 s logs 0.35; realtimeSinceStartup is not affected by Time.timeScale.
			float startRequestTime					= Time.realtimeSinceStartup;
			// Yielding the WWW suspends the coroutine until the download is done.
			yield return www;
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session);	
			
			string responseData						= null;
			string failMessage						= GetLogMessage(logKeys, LOG_WITH_ERROR);
			// When extraction returns false, the method logs a warning and ends without an event,
			// so listeners get no signal that the call failed.
			if (ExtractResponseData(www, out responseData))
			{
				try
				{
					// Only DomainException is caught, so any other exception thrown while parsing
					// or dispatching escapes the coroutine.
					IList<CountryDomain> domainList	= DomainMapper.ParseList<CountryDomain>(responseData, CountryDomain.HEADER_WRAPPER);
                    OnServerEvent(new GameEventArgs(domainList));
				}
				catch (DomainException e)
				{	
					LogException(e, methodName, failMessage, session);
				}
			}
			else
				LogMessage(LogType.Warning, methodName, failMessage, session);
		}
		
		/// <summary>
		/// Uses the same flow as ListCountry against "listlocales", with the result built from a
		/// LocaleDomain list.
		/// </summary>
		public IEnumerator ListLocale(string session)
		{
			const string methodName						= "ListLocale";
			string[] logKeys							= new string[]{HEADER_SESSION};
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session);
			
			WWWForm wwwForm							= new WWWForm();
			wwwForm.AddField(HEADER_SESSION, session);

			WWW www									= CreateRequest("listlocales", wwwForm);
			float startRequestTime					= Time.realtimeSinceStartup;
			yield return www;
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session);	
			
			string responseData						= null;
			string failMessage						= GetLogMessage(logKeys, LOG_WITH_ERROR);
			if (ExtractResponseData(www, out responseData))
			{
				try
				{
					IList<LocaleDomain> domainList	= DomainMapper.ParseList<LocaleDomain>(responseData, LocaleDomain.HEADER_WRAPPER);
                    OnServerEvent(new GameEventArgs(domainList));
				}
				catch (DomainException e)
				{	
					LogException(e, methodName, failMessage, session);
				}
			}
			else
				LogMessage(LogType.Warning, methodName, failMessage, session);
		}

		public IEnumerator GetGlobalSettings(string session)
		{
			const string methodName						= "GetGlobalSettings";
			string[] logKeys							= new string[]{HEADER_SESSION};
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session);
			
			WWWForm wwwForm							= new WWWForm();
			wwwForm.AddField(HEADER_SESSION, session);

			WWW www									= CreateRequest("getglobalsetting", wwwForm);
			float startRequestTime					= Time.realtimeSinceStartup;
			yield return www;
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session);	
			
			string responseData						= null;
			string failMessage						= GetLogMessage(logKeys, LOG_WITH_ERROR);
			if (ExtractResponseData(www, out responseData))
			{
				try
				{
					// A single object is parsed here, so ParseObject gets a nested-domain key
					// besides the wrapper key, unlike the list calls above.
					GlobalSettingDomain domain		= DomainMapper.ParseObject<GlobalSettingDomain>(responseData, GlobalSettingDomain.HEADER_WRAPPER, HEADER_NESTED_DOMAIN_GLOBAL_SETTING);
                    OnServerEvent(new GameEventArgs(domain));
				}
				catch (DomainException e)
				{	
					LogException(e, methodName, failMessage, session);
				}
			}
			else
				LogMessage(LogType.Warning, methodName, failMessage, session);
		}
		
		public IEnumerator GetAvatar(string session, string avatarId)
		{
			const string methodName						= "GetAvatar";
			// Two keys are used here, and every log call below passes session and avatarId in this
			// same order.
			string[] logKeys							= new string[]{HEADER_SESSION, HEADER_AVATAR};
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session, avatarId);
			
			WWWForm wwwForm							= new WWWForm();
			wwwForm.AddField(HEADER_SESSION, session);
			wwwForm.AddField(HEADER_AVATAR, avatarId);

			WWW www									= CreateRequest("getavatar", wwwForm);
			float startRequestTime					= Time.realtimeSinceStartup;
			yield return www;
			
			LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session, avatarId);	
			
			string responseData						= null;
			string failMessage						= GetLogMessage(logKeys, LOG_WITH_ERROR);
			if (ExtractResponseData(www, out responseData))
			{
				try
				{
					AvatarDomain domain					= DomainMapper.ParseObject<AvatarDomain>(responseData, AvatarDomain.HEADER_WRAPPER, HEADER_NESTED_DOMAIN_AVATAR);
                    OnServerEvent(new GameEventArgs(domain));
				}
				catch (DomainException e)
				{	
					LogException(e, methodName, failMessage, session, avatarId);
				}
			}
			else
				LogMessage(LogType.Warning, methodName, failMessage, session, avatarId);
		}
		#endregion Read Only Commands
		
	}
}
