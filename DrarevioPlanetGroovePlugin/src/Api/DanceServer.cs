using System.Collections;
using System.Collections.Generic;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
    /// <summary>
    /// Coroutine client for the dance endpoints: stages, animations, beats, leaderboard, stage fees
    /// and scores. Outcomes go to listeners as DanceEventArgs. Failures are only logged, so no
    /// failure event is raised.
    /// </summary>
    public class DanceServer : DomainServer
    {
        private const string SERVICE_NAME = "Player/Dance";

        /// <summary>
        /// Protected, so instances come only from a subclass. Every request of this class goes
        /// under the dance service name.
        /// </summary>
        protected DanceServer(string host, int port) : base(host, port, SERVICE_NAME)
        {
        }

        /// <summary>
        /// Obtains all the stages that are available to an account and their fees
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator ListStage(string session)
        {
            string methodName = "ListStage";
            string[] paramNames = new string[] {"session"};

            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                session);

            // Prepare the request
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // A failed request or a parse error raises no event. A listener that waits for the
            // stage list will not be woken in that case.
            WWW request = this.CreateRequest("liststage", form);

            // Make the request
            float timerBefore = Time.realtimeSinceStartup;
            yield return request;

            // Display the a complete response
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore, session);

            // Obtain the response date
            string data = null;
            string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
            if (this.ExtractResponseData(request, out data))
            {
                try
                {
                    // Get the object from the response data
                    IList<DanceStageDomain> result = DomainMapper.ParseList<DanceStageDomain>(data, "{\"DanceStageWrapper\":", DomainServer.HEADER_NESTED_DOMAIN_DANCE_STAGE);

                    // Inform of the successful response with the obtained value
                    this.OnServerEvent(new DanceEventArgs(result));
                }
                catch (DomainException e)
                {
                    // An exception has rised, inform about it and do nothing
                    this.LogException(e, methodName, messageResponse, session);
                }
            }
            else
            {
                // There has been a problem, inform of it
                this.LogMessage(LogType.Warning, methodName, messageResponse,
                    session);
            }
        }

        /// <summary>
        /// Obtains the animations that are for a given music track
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <param name="musicTrack">The music track identifier</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator ListMusicTrackAnimation(string session, long musicTrack)
        {
            string methodName = "ListMusicTrackAnimation";
            string[] paramNames = new string[] { "session", "music track" };

            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                session, musicTrack);

            // Prepare the request
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // The track identifier is sent as its decimal text, because the form field here takes
            // a string.
            form.AddField("musicTrack", musicTrack.ToString());
            WWW request = this.CreateRequest("listmusictrackanimation", form);

            // Make the request
            float timerBefore = Time.realtimeSinceStartup;
            yield return request;

            // Display the a complete response
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore, session, musicTrack);

            // Obtain the response date
            string data = null;
            string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
            if (this.ExtractResponseData(request, out data))
            {
                try
                {
                    // Get the object from the response data
                    IList<MusicTrackAnimationDomain> result = DomainMapper.ParseList<MusicTrackAnimationDomain>(data, "{\"MusicTrackAnimationWrapper\":", null);

                    // Inform of the successful response with the obtained value
                    this.OnServerEvent(new DanceEventArgs(musicTrack, result));
                }
                catch (DomainException e)
                {
                    // An exception has rised, inform about it and do nothing
                    this.LogException(e, methodName, messageResponse, session, musicTrack);
                }
            }
            else
            {
                // There has been a problem, inform of it
                this.LogMessage(LogType.Warning, methodName, messageResponse,
                    session, musicTrack);
            }
        }

        /// <summary>
        /// Obtains the beats that are for a given music track and specifying the mode used
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <param name="musicTrack">The music track identifier</param>
        /// <param name="mode">The mode to load the beats</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator ListMusicTrackBeat(string session, long musicTrack, BeatMode mode)
        {
            string methodName = "ListMusicTrackBeat";
            string[] paramNames = new string[] { "session", "music track", "mode" };

            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                session, musicTrack, mode);

            // Prepare the request
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            form.AddField("musicTrack", musicTrack.ToString());
            // The mode is sent by its enum name, for example a member named Easy goes as "Easy".
            // Renaming a BeatMode member therefore changes the value the server receives.
            form.AddField("mode", mode.ToString());
            WWW request = this.CreateRequest("listmusictrackbeat", form);

            // Make the request
            float timerBefore = Time.realtimeSinceStartup;
            yield return request;

            // Display the a complete response
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore, session, musicTrack, mode);

            // Obtain the response date
            string data = null;
            string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
            if (this.ExtractResponseData(request, out data))
            {
                try
                {
                    // Get the object from the response data
                    IList<MusicTrackBeatDomain> result = DomainMapper.ParseList<MusicTrackBeatDomain>(data, DomainServer.HEADER_NESTED_WRAP_LIST_MUSIC_TRACK_BEAT, DomainServer.HEADER_NESTED_DOMAIN_MUSIC_TRACK_BEAT);

                    // Inform of the successful response with the obtained value
                    this.OnServerEvent(new DanceEventArgs(musicTrack, mode, result));
                }
                catch (DomainException e)
                {
                    // An exception has rised, inform about it and do nothing
                    this.LogException(e, methodName, messageResponse, session, musicTrack, mode);
                }
            }
            else
            {
                // There has been a problem, inform of it
                this.LogMessage(LogType.Warning, methodName, messageResponse,
                    session, musicTrack, mode);
            }
        }

        /// <summary>
        /// Obtains the world score leaderboard
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator GetWorldScore(string session)
        {
            string methodName = "GetWorldScore";
            string[] paramNames = new string[] { "session" };
            
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                session);

            // Prepare the request
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            WWW request = this.CreateRequest("getworldscore", form);

            // Make the request
            float timerBefore = Time.realtimeSinceStartup;
            yield return request;

            // Display the a complete response
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore, session);

            // Obtain the response date
            string data = null;
            string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
            if (this.ExtractResponseData(request, out data))
            {
                try
                {
                    // Get the object from the response data
                    LeaderboardDomain result = DomainMapper.ParseObject<LeaderboardDomain>(data, LeaderboardDomain.HEADER_WRAPPER, null);

                    // Inform of the successful response with the obtained value
                    this.OnServerEvent(new DanceEventArgs(result));
                }
                catch (DomainException e)
                {
                    // An exception has rised, inform about it and do nothing
                    this.LogException(e, methodName, messageResponse, session);
                }
            }
            else
            {
                // There has been a problem, inform of it
                this.LogMessage(LogType.Warning, methodName, messageResponse,
                    session);
            }
        }

        /// <summary>
        /// Decreases the account balance by the cost of a dance stage
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <param name="danceStage">The identifier of the dance stage to check</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator ChargeDanceStageFee(string session, string danceStage)
        {
            string methodName = "ChargeDanceStageFee";
            string[] paramNames = new string[] { "session", "dance stage" };

            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                session, danceStage);

            // Prepare the request
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // The stage is sent as a string here, while track identifiers elsewhere are longs.
            form.AddField("danceStage", danceStage);
            WWW request = this.CreateRequest("chargedancestagefee", form);

            // Make the request
            float timerBefore = Time.realtimeSinceStartup;
            yield return request;

            // Display the a complete response
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore, session, danceStage);

            // Obtain the response date
            string data = null;
            string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
            if (this.ExtractResponseData(request, out data))
            {
                try
                {
                    // Get the object from the response data
                    PlayerBalanceDomain result = DomainMapper.ParseObject<PlayerBalanceDomain>(data, PlayerBalanceDomain.HEADER_WRAPPER, null);

                    // Inform of the successful response with the obtained value
                    this.OnServerEvent(new DanceEventArgs(result));
                }
                catch (DomainException e)
                {
                    // An exception has rised, inform about it and do nothing
                    this.LogException(e, methodName, messageResponse, session, danceStage);
                }
            }
            else
            {
                // There has been a problem, inform of it
                this.LogMessage(LogType.Warning, methodName, messageResponse,
                    session, danceStage);
            }
        }

        /// <summary>
        /// Notifies the server of a dance score as a result of dancing
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <param name="danceScore">The dance score achieved</param>
        /// <param name="challenge">The challenge associated to the dance</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator SaveDanceScore(string session, DanceScoreData danceScore, ChallengeData challenge)
        {
            //Prepare the loggin
            string methodName = "SaveDanceScore";
            string[] paramNames = new string[] { "session", "dance score", "challenge" };

            // Prepare the request
            string jsonDanceScore = null;
            string jsonChallenge = null;
            // Serialization happens before any request is made. If the score or the challenge cannot
            // be converted, the catch logs the error and no request is sent.
            try
            {
                // A null return or an exception leaves jsonDanceScore empty, and the check below
                // then skips the whole request.
                jsonDanceScore = DomainMapper.ToJson(danceScore, "{\"DanceScoreData\":", DomainServer.HEADER_NESTED_DATA_DANCE_SCORE);
                // The challenge is optional. When it is null, the challengeData field is left out
                // of the form.
                if (challenge != null)
                {
                    jsonChallenge = DomainMapper.ToJson(challenge, "{\"ChallengeData\":", null);
                }

                // Inside the try, so this start log appears only when conversion succeeded.
                this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                    session, danceScore, challenge);
            }
            catch (DomainException e)
            {
                this.LogException(e, methodName, this.GetLogMessage(paramNames, "Conversion error with ", 0), session, danceScore, challenge);
                jsonDanceScore = null;
            }

            // The guard stops a score with no content from being posted. In that case the
            // coroutine ends without any event.
            if (!string.IsNullOrEmpty(jsonDanceScore))
            {
                WWWForm form = new WWWForm();
                form.AddField("session", session);
                form.AddField("scoreData", jsonDanceScore);
                // An empty challenge string is treated the same as no challenge.
                if (!string.IsNullOrEmpty(jsonChallenge))
                {
                    form.AddField("challengeData", jsonChallenge);
                }
                WWW request = this.CreateRequest("savedancescore", form);

                // Make the request
                float timerBefore = Time.realtimeSinceStartup;
                yield return request;

                // Display the a complete response
                this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore,
                    session, danceScore, challenge);

                // Obtain the response date
                string data = null;
                string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
                if (this.ExtractResponseData(request, out data))
                {
                    try
                    {
                        // Get the object from the response data
                        DanceResultDomain result = DomainMapper.ParseObject<DanceResultDomain>(data, "{\"DanceResultWrapper\":", DomainServer.HEADER_NESTED_DOMAIN_DANCE_RESULT);

                        // Inform of the successful response with the obtained value
                        this.OnServerEvent(new DanceEventArgs(danceScore, challenge, result));
                    }
                    catch (DomainException e)
                    {
                        // An exception has rised, inform about it and do nothing
                        this.LogException(e, methodName, messageResponse, session, danceScore, challenge);
                    }
                }
                else
                {
                    // There has been a problem, inform of it
                    this.LogMessage(LogType.Warning, methodName, messageResponse, session, danceScore, challenge);
                }
            }
        }
    }
}
