using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
    /// <summary>
    /// Player.MusicTrack business component.
    /// </summary>
    public class MusicTrackServer : DomainServer
    {

        /// <summary>
        /// Passed to the base constructor as the service path; each request names only its method
        /// ("listjukebox", "listdance", "unlock") and relies on this prefix.
        /// </summary>
        private const string SERVICE_NAME = "Player/MusicTrack";

        /// <summary>
        /// List all available jukebox music tracks.
        /// </summary>
        /// <param name="session">session id</param>
        /// <returns>IEnumerator</returns>
        public IEnumerator ListJukebox(string session) {
          string methodName = "ListJukebox";
          string[] argumentNames = new string[] {
            "session"
          };
          /* Start logging */ LogMessage(LogType.Log, methodName, GetLogMessage(argumentNames), session);
          // Setup request
          WWWForm form = new WWWForm();
          form.AddField("session", session);
          // Execute request
          WWW www = CreateRequest("listjukebox", form);
          // Real time is used rather than scaled game time, so pausing or slowing the game does
          // not distort the measured duration.
          float startTime = Time.realtimeSinceStartup;
          // The coroutine suspends here until the request finishes, so the elapsed time logged
          // next covers only the network round trip, not the form setup.
          yield return www;
          // Log performance indicator
          /* Expired logging */ LogMessage(LogType.Log, methodName, GetLogMessage(argumentNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session);
          // Get response
          string data = null;
          string errorMessage = GetLogMessage(argumentNames, "Fail with ");
          // Parsing and the event only happen when response data was extracted; otherwise a
          // warning is logged and no event is raised, so listeners never hear about the failure.
          if (ExtractResponseData(www, out data)) {
            // Only DomainException is caught; any other exception from parsing or from an event
            // handler escapes the coroutine.
            try {
              // Map JSON document
              IList<MusicTrackDomain> domainValue = DomainMapper.ParseList<MusicTrackDomain>(data, "{\"MusicTrackWrapper\":", null);
              // Notify event and dispatch domain value
              OnServerEvent(new MusicTrackEventArgs(MusicTrackEventArgs.Actions.LIST_JUKEBOX, domainValue));
            } catch (DomainException exception) {
              // The session is passed again so the logged arguments line up with the argument
              // names used in the message.
              LogException(exception, methodName, errorMessage, session);
            }
          } else {
            /* Error handling */ LogMessage(LogType.Warning, methodName, errorMessage, session);
          }
          // The coroutine yields the request exactly once; stopping it early skips the timing log
          // and the event.
          yield break;
        }

        /// <summary>
        /// List all available dance music tracks.
        /// </summary>
        /// <param name="session">session id</param>
        /// <returns>IEnumerator</returns>
        public IEnumerator ListDance(string session) {
          string methodName = "ListDance";
          string[] argumentNames = new string[] {
            "session"
          };
          /* Start logging */ LogMessage(LogType.Log, methodName, GetLogMessage(argumentNames), session);
          // Setup request
          WWWForm form = new WWWForm();
          form.AddField("session", session);
          // Execute request
          WWW www = CreateRequest("listdance", form);
          float startTime = Time.realtimeSinceStartup;
          yield return www;
          // Log performance indicator
          /* Expired logging */ LogMessage(LogType.Log, methodName, GetLogMessage(argumentNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session);
          // Get response
          string data = null;
          string errorMessage = GetLogMessage(argumentNames, "Fail with ");
          // Same flow as ListJukebox; only the endpoint name and the event action differ, so both
          // results are told apart by action alone.
          if (ExtractResponseData(www, out data)) {
            try {
              // Map JSON document
              IList<MusicTrackDomain> domainValue = DomainMapper.ParseList<MusicTrackDomain>(data, "{\"MusicTrackWrapper\":", null);
              // Notify event and dispatch domain value
              OnServerEvent(new MusicTrackEventArgs(MusicTrackEventArgs.Actions.LIST_DANCE, domainValue));
            } catch (DomainException exception) {
              LogException(exception, methodName, errorMessage, session);
            }
          } else {
            /* Error handling */ LogMessage(LogType.Warning, methodName, errorMessage, session);
          }
          yield break;
        }

        /// <summary>
        /// Unlock music track.
        /// </summary>
        /// <param name="session">session id</param>
        /// <param name="musicTrack">music track</param>
        /// <returns>IEnumerator</returns>
        public IEnumerator Unlock(string session,long musicTrack) {
          string methodName = "Unlock";
          string[] argumentNames = new string[] {
            "session",
            "music track"
          };
          /* Start logging */ LogMessage(LogType.Log, methodName, GetLogMessage(argumentNames), session, musicTrack);
          // Setup request
          WWWForm form = new WWWForm();
          form.AddField("session", session);
          // The track id is sent as its decimal text, for example 42 becomes "42".
          form.AddField("musicTrack", musicTrack.ToString());
          // Execute request
          WWW www = CreateRequest("unlock", form);
          float startTime = Time.realtimeSinceStartup;
          yield return www;
          // Log performance indicator
          /* Expired logging */ LogMessage(LogType.Log, methodName, GetLogMessage(argumentNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session, musicTrack);
          // Get response
          string data = null;
          string errorMessage = GetLogMessage(argumentNames, "Fail with ");
          if (ExtractResponseData(www, out data)) {
            try {
              // Map JSON document
              PlayerBalanceDomain domainValue = DomainMapper.ParseObject<PlayerBalanceDomain>(data, PlayerBalanceDomain.HEADER_WRAPPER, null);
              // Notify event and dispatch domain value
              OnServerEvent(new MusicTrackEventArgs(musicTrack, domainValue));
            } catch (DomainException exception) {
              // Both logged values follow the order of argumentNames: session first, then music
              // track.
              LogException(exception, methodName, errorMessage, session, musicTrack);
            }
          } else {
            /* Error handling */ LogMessage(LogType.Warning, methodName, errorMessage, session, musicTrack);
          }
          yield break;
        }

      /// <summary>
      /// Create music track server.
      /// </summary>
      /// <param name="host">fully qualified domain name</param>
      /// <param name="port">port number</param>
      protected MusicTrackServer(string host, int port) : base(host, port, SERVICE_NAME)
      {
      }
    }
}
