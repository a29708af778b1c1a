/*
 * Coroutine client for the player studio web service. Each public method logs the call with its
 * arguments and posts a form to a named action: the form always carries the session key, plus any
 * studio, expansion or score fields. It then yields until the request finishes and logs the
 * elapsed time. When ExtractResponseData accepts the response, the body is parsed into a domain
 * object and delivered through OnServerEvent as StudioEventArgs. The enumerators return no value,
 * so listeners receive results only through these events. The yield on the request only waits when
 * Unity's coroutine scheduler drives the enumerator.
 */
using System.Collections;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;

using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api {
	/// <summary>
	///	The StudioServer service API class.
	///	
	///	Handle communication with the StudioServer service web API
	/// </summary>
	///
	/// <remarks>
	///	Setup(session)								- Set up the player studio
	///	GetActive(session)							- Get active studio
	///	SetActive(session,studio)					- Set Studio to active
	///	ExpandActive(session,expansion,studioScore)	- Expand active studio to expansion
	///	Unlock(session,studio)						- Unlock studio
	/// </remarks>
	public class StudioServer : DomainServer {

		/// <summary>
		/// Passed to the base constructor with host and port; each request below names only its
		/// action, such as "setup" or "unlock".
		/// </summary>
		private const string SERVICE_NAME = "Player/Studio";

		/// <summary>
		/// Protected, so instances come only from a derived class.
		/// </summary>
		protected StudioServer(string host, int port) : base(host, port, SERVICE_NAME) {
		}

		/// <summary>
		/// Asks the service to set up the session's studio and raises a SETUP event carrying the
		/// parsed StudioDomain.
		/// </summary>
		public IEnumerator Setup(string session) {
			string methodName = "Setup";
			string[] parameterNames = new string[]{ "session" };

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames), session);

			WWWForm form = new WWWForm();
			form.AddField("session", session);

			WWW www = CreateRequest("setup", form);

			// realtimeSinceStartup ignores Time.timeScale, so the logged duration is real elapsed
			// time even while the game is paused or slowed.
			float startTime = Time.realtimeSinceStartup;

			yield return www;

			// The elapsed seconds is passed ahead of the session argument so that it fills the
			// "{0} seconds" prefix; the call arguments follow in parameterNames order.
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames,"({0} seconds) ",1), Time.realtimeSinceStartup - startTime, session);

			string data = null;
			string failMessage = GetLogMessage(parameterNames,"Fail with ");

			// On a rejected response only a warning is logged and no event is raised, so listeners
			// hear nothing about the failure.
			if( ExtractResponseData(www, out data) ) {
				try {
					// The body must sit under the "StudioWrapper" key; the null third argument
					// means no nested header is applied, unlike the parse in ExpandActive.
					StudioDomain studioDomain = DomainMapper.ParseObject<StudioDomain>(data, "{\"StudioWrapper\":", null);
					OnServerEvent(new StudioEventArgs(StudioEventArgs.Actions.SETUP, studioDomain));
				} catch( DomainException de ) {
					LogException(de, methodName, failMessage, session);
				}
			} else {
				LogMessage(LogType.Warning, methodName, failMessage, session);
			}
		}

		/// <summary>
		/// Gets the active studio.
		/// </summary>
		/// <returns>The player studio domain.</returns>
		/// <param name="session">The session key.</param>
		public IEnumerator GetActive(string session) {
			string methodName = "GetActive";
			string[] parameterNames = new string[]{ "session" };

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames), session);

			WWWForm form = new WWWForm();
			form.AddField("session", session);

			WWW www = CreateRequest("getactive", form);

			float startTime = Time.realtimeSinceStartup;

			yield return www;

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames,"({0} seconds) ",1), Time.realtimeSinceStartup - startTime, session);

			string data = null;
			string failMessage = GetLogMessage(parameterNames,"Fail with ");

			// Handles responses the same way as Setup: a warning if the response is rejected, a
			// logged exception if parsing fails.
			if( ExtractResponseData(www, out data) ) {
				try {
					// Parsed exactly as in Setup; only the GET_ACTIVE action tells listeners which
					// call produced the studio.
					StudioDomain studioDomain = DomainMapper.ParseObject<StudioDomain>(data, "{\"StudioWrapper\":", null);
					OnServerEvent(new StudioEventArgs(StudioEventArgs.Actions.GET_ACTIVE, studioDomain));
				} catch( DomainException de ) {
					LogException(de, methodName, failMessage, session);
				}
			} else {
				LogMessage(LogType.Warning, methodName, failMessage, session);
			}
		}

		/// <summary>
		/// Sets the active studio.
		/// </summary>
		/// <returns>The player studio domain.</returns>
		/// <param name="session">The session key.</param>
		/// <param name="studio">Studio received from unlock.</param>
		public IEnumerator SetActive(string session, int studio) {
			string methodName = "SetActive";
			string[] parameterNames = new string[]{ "session", "studio" };

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames), session, studio);

			WWWForm form = new WWWForm();
			form.AddField("session", session);
			// The int overload of AddField sends the studio id as its decimal text.
			form.AddField("studio", studio);

			WWW www = CreateRequest("setactive", form);

			float startTime = Time.realtimeSinceStartup;

			yield return www;

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames,"({0} seconds) ",1), Time.realtimeSinceStartup - startTime, session, studio);

			string data = null;
			string failMessage = GetLogMessage(parameterNames,"Fail with ");

			if( ExtractResponseData(www, out data) ) {
				try {
					StudioDomain studioDomain = DomainMapper.ParseObject<StudioDomain>(data, "{\"StudioWrapper\":", null);
					// A successful switch is reported with the studio as the service returns it,
					// not with the id that was sent.
					OnServerEvent(new StudioEventArgs(StudioEventArgs.Actions.SET_ACTIVE, studioDomain));
				} catch( DomainException de ) {
					LogException(de, methodName, failMessage, session, studio);
				}
			} else {
				LogMessage(LogType.Warning, methodName, failMessage, session, studio);
			}
		}

		/// <summary>
		/// Change active studio to expansion.
		/// </summary>
		/// <returns>The studio change domain.</returns>
		/// <param name="session">The session key.</param>
		/// <param name="expansion">Expansions.</param>
		/// <param name="studioScore">Studio score.</param>
		public IEnumerator ExpandActive(string session, int expansion, long studioScore) {
			string methodName = "ExpandActive";
			string[] parameterNames = new string[]{ "session", "expansion", "studio score" };

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames), session, expansion, studioScore);

			WWWForm form = new WWWForm();
			form.AddField("session", session);
			form.AddField("expansion", expansion);
			// WWWForm has no long overload, so the score is sent as text; the int overload would
			// not accept a value outside the int range, such as 3000000000.
			form.AddField("studioScore", studioScore.ToString());

			WWW www = CreateRequest("expandactive", form);

			float startTime = Time.realtimeSinceStartup;

			yield return www;

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames,"({0} seconds) ",1), Time.realtimeSinceStartup - startTime, session, expansion, studioScore);

			string data = null;
			string failMessage = GetLogMessage(parameterNames,"Fail with ");

			if( ExtractResponseData(www, out data) ) {
				try {
					// The change result uses its own wrapper key and the inherited nested-header
					// constant, so its body shape differs from the StudioDomain replies.
					StudioChangeDomain studioChangeDomain = DomainMapper.ParseObject<StudioChangeDomain>(data, "{\"StudioChangeWrapper\":", HEADER_NESTED_DOMAIN_STUDIO_CHANGE);
					// This constructor takes no action value, unlike the event arguments raised by
					// the other methods.
					OnServerEvent(new StudioEventArgs(studioChangeDomain));
				} catch( DomainException de ) {
					LogException(de, methodName, failMessage, session, expansion, studioScore);
				}
			} else {
				LogMessage(LogType.Warning, methodName, failMessage, session, expansion, studioScore);
			}
		}

		/// <summary>
		/// Unlock the specified studio.
		/// </summary>
		/// <returns>The player balance domain.</returns>
		/// <param name="session">The session key.</param>
		/// <param name="studio">Studio.</param>
		public IEnumerator Unlock(string session, int studio) {
			string methodName = "Unlock";
			string[] parameterNames = new string[]{ "session", "studio" };

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames), session, studio);

			WWWForm form = new WWWForm();
			form.AddField("session", session);
			form.AddField("studio", studio);

			WWW www = CreateRequest("unlock", form);

			float startTime = Time.realtimeSinceStartup;

			yield return www;

			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames,"({0} seconds) ",1), Time.realtimeSinceStartup - startTime, session, studio);

			string data = null;
			string failMessage = GetLogMessage(parameterNames,"Fail with ");

			if( ExtractResponseData(www, out data) ) {
				try {
					// Unlock returns the player's balance rather than a studio, parsed with the
					// balance domain's own wrapper header.
					PlayerBalanceDomain playerBalanceDomain = DomainMapper.ParseObject<PlayerBalanceDomain>(data, PlayerBalanceDomain.HEADER_WRAPPER, null);
					// The requested studio id is paired with the balance because the response
					// itself is not parsed for the unlocked studio.
					OnServerEvent(new StudioEventArgs(studio, playerBalanceDomain));
				} catch( DomainException de ) {
					LogException(de, methodName, failMessage, session, studio);
				}
			} else {
				LogMessage(LogType.Warning, methodName, failMessage, session, studio);
			}
		}
	}
}
