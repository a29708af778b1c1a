/*
 * Sends player requests to a remote service as Unity coroutines and turns each reply into an
 * event. The requests cover login, logout, player setup, reading the player and their balances,
 * listing appearances, setting up the avatar, saving appearance, finishing the tutorial, changing
 * skin color and decaying fame. Each method logs its arguments, fills a WWWForm with the session
 * and any other fields, and asks the base class to create the request for an endpoint name. It
 * then yields until the request ends and logs the real time it took. A usable reply is parsed into
 * a domain object and passed to OnServerEvent; a failed parse or a rejected reply is only logged.
 * Results reach callers only through those events, and a method does nothing unless the caller
 * runs it as a coroutine, for example with StartCoroutine.
 */
namespace Drarevio.PlanetGroove.Plugin.Api
{
    using System.Collections;
    using System.Collections.Generic;
    using Drarevio.Domain.Common;
    using Drarevio.Domain.Mapper;
    using Drarevio.PlanetGroove.Common.Constant;
    using Drarevio.PlanetGroove.Common.Data;
    using Drarevio.PlanetGroove.Plugin.Common;
    using Drarevio.PlanetGroove.Plugin.Data;
    using Drarevio.PlanetGroove.Plugin.Domain;
    using Drarevio.PlanetGroove.Plugin.Event;
    using UnityEngine;

    /// <summary>
    /// This script sends player associated requests to the dispatcher.
    /// </summary>
    public class PlayerServer : DomainServer
    {
        // Member Variables
        private const string SERVICE_NAME = "Player";

        /// <summary>
        /// This is the constructor, it sets up the server.
        /// </summary>
        /// <param name="host">The host to contact.</param>
        /// <param name="port">The port on the host to contact.</param>
        protected PlayerServer(string host, int port)
            : base(host, port, SERVICE_NAME)
        {
        }

        /// <summary>
        /// This function will log the player into the game.
        /// </summary>
        /// <param name="id">The id (email) of the player to login.</param>
        /// <param name="session">The session ID.</param>
        public IEnumerator Login(string id, string session)
        {
            // The action name labels every log line for this call, so the start, timing and
            // failure entries of one request can be matched up.
            string action = "Login";

            // The labels are listed in the order their values are passed to each log call below,
            // so a new field needs a label here and a value in every log call of the method.
            string[] paramList = { "identifier", "session" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), id, session);         
            
            // The form keys are sent as written; the log label "identifier" is not the form key,
            // which is "id".
            WWWForm form = new WWWForm();
            form.AddField("id", id);
            form.AddField("session", session);
            // Only the endpoint name is given here; host, port and the "Player" service name were
            // handed to the base constructor. Unity's WWW starts downloading when it is created,
            // so the timestamp taken next starts just after the request does.
            WWW www = CreateRequest("login", form);
            // realtimeSinceStartup keeps counting while Time.timeScale is zero, so the logged
            // duration is wall-clock seconds even when the game is paused.
            float time = Time.realtimeSinceStartup;

            // Yielding the WWW suspends the coroutine until the download finishes or fails, and
            // Unity resumes it on a later frame. None of the code below runs before that.
            yield return www;

            // Elapsed time is passed ahead of the arguments, e.g. a start at 12.00 and a resume at
            // 12.35 log 0.35 seconds.
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    id, session);

            string json = null;
            // Built once so that the parse-failure branch and the rejected-reply branch report the
            // same labels.
            string failMessage = GetLogMessage(paramList, "Fail with ");

            // ExtractResponseData decides whether the reply is usable and hands out its body
            // through json. A false result ends the call with a warning and no event, so listeners
            // hear nothing about a failed login from this method.
            if (ExtractResponseData(www, out json))
            {
                try
                {
                    // The body is read as a bare boolean with no wrapper prefix, unlike every
                    // other reply in this class. The boolean travels with the session, so the
                    // listener gets both.
                    bool returnValue = DomainMapper.ParseObject<bool>(json);
                    OnServerEvent(new PlayerEventArgs(returnValue, session));
                }
                catch (DomainException exception)
                {
                    // OnServerEvent runs inside the try, so a DomainException thrown while the
                    // event is handled is also logged here as a failed login. Exceptions of any
                    // other type are not caught and end the coroutine.
                    LogException(exception, action, failMessage, id, session);
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, id, session);
            }
        }

        /// <summary>
        /// This function will log the player out of the game.
        /// </summary>
        /// <param name="session">The session ID.</param>
        public IEnumerator Logout(string session)
        {
            // Logout sends only the session and expects no data back.
            string action = "Logout";

            string[] paramList = { "session" };
            LogMessage(LogType.Log, action, GetLogMessage(paramList), session);
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            WWW www = CreateRequest("logout", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    session);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            // The body in json is never parsed here; any reply that ExtractResponseData accepts
            // raises the logout event, whatever it contains.
            if (ExtractResponseData(www, out json))
            {
                // The event carries only the action, with no session or player data.
                OnServerEvent(new PlayerEventArgs(PlayerEventArgs.Actions.LOGOUT));
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, session);
            }
        }

        /// <summary>
        /// This function will set up a new player in the game with the provided
        /// country and locale.
        /// </summary>
        /// <param name="session">The session ID.</param>
        /// <param name="country">The player's country.</param>
        /// <param name="locale">The player's locale.</param> 
        public IEnumerator SetupPlayer(string session, string country, 
            string locale)
        {
            string action = "Setup";

            // Three labels in the same order as the three values passed to every log call in this
            // method.
            string[] paramList = { "session", "country", 
                "locale" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session, 
                country, locale);            
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            form.AddField("country", country);
            form.AddField("locale", locale);
            // Country and locale are sent as given, and a null or empty value is not checked
            // before the request.
            WWW www = CreateRequest("setup", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    session, country, locale);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
                try
                {
                    // The wrapper prefix and the inherited HEADER_NESTED_DOMAIN_PLAYER are also
                    // used by GetPlayer, SetupAvatar, CompleteTutorial and ChangeSkinColor, so a
                    // change to the player reply shape affects all five.
                    PlayerDomain returnValue = 
                        DomainMapper.ParseObject<PlayerDomain>(json, 
                            "{\"PlayerWrapper\":", 
                            HEADER_NESTED_DOMAIN_PLAYER);
                    // Several methods raise PlayerEventArgs with a PlayerDomain payload; the
                    // action is what tells listeners this one came from player setup.
                    OnServerEvent(new PlayerEventArgs(
                        PlayerEventArgs.Actions.SETUP_PLAYER, returnValue));                
                }
                catch (DomainException exception)
                {
                    LogException(exception, action, failMessage, 
                        session, country, locale);
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, 
                    session, country, locale);
            }
        }

        /// <summary>
        /// This function will retrieve the requested player information.
        /// </summary>
        /// <param name="session">The session ID.</param>
        public IEnumerator GetPlayer(string session)
        {
            string action = "GetPlayer";

            string[] paramList = { "session" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session);
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // Sends only the session, so the reply describes the player that session belongs to.
            WWW www = CreateRequest("getplayer", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    session);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
                try
                {
                    PlayerDomain returnValue = 
                        DomainMapper.ParseObject<PlayerDomain>(json, 
                            "{\"PlayerWrapper\":", 
                            HEADER_NESTED_DOMAIN_PLAYER);
                    // GET_PLAYER marks a plain read, while the other actions mark replies that
                    // follow a change.
                    OnServerEvent(new PlayerEventArgs(
                        PlayerEventArgs.Actions.GET_PLAYER, returnValue));                
                }
                catch (DomainException exception)
                {
                    LogException(exception, action, failMessage, session);
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, session);
            }          
        }

        /// <summary>
        /// This function will retrieve the requested player's balances.
        /// </summary>
        /// <param name="session">The session ID.</param>
        public IEnumerator GetPlayerBalance(string session)
        {
            string action = "GetPlayerBalance";

            string[] paramList = { "session" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session);
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // Uses the same session-only form as GetPlayer, but on a separate endpoint.
            WWW www = CreateRequest("getplayerbalance", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    session);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
			    try
			    {
				    // The wrapper prefix comes from PlayerBalanceDomain.HEADER_WRAPPER and no
				    // nested header is passed, unlike the player replies.
				    PlayerBalanceDomain returnValue = 
                        DomainMapper.ParseObject<PlayerBalanceDomain>(json, 
                            PlayerBalanceDomain.HEADER_WRAPPER);
				    // No action is passed; the PlayerEventArgs constructor that takes a
				    // PlayerBalanceDomain is chosen by the argument's type.
				    OnServerEvent(new PlayerEventArgs(returnValue));	   				
			    }
			    catch (DomainException exception)
			    {
				    LogException(exception, action, failMessage, session);
			    }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, session);
            }   
        }

        /// <summary>
        /// This function will retrieve a list of the appearance definitions 
        /// associated with the current player's gender that he or she can
        /// edit.
        /// </summary>
        /// <param name="session">The session ID.</param>
        public IEnumerator ListCreationAppearance(string session)
        {
            string action = "ListCreationAppearance";

            string[] paramList = { "session" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session);
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            WWW www = CreateRequest("listcreationappearance", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    session);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
                try
                {
                    // ParseList reads the reply as a list under the AppearanceWrapper prefix.
                    // ListWornAppearance makes the same call, and only the event action differs.
                    IList<AppearanceDomain> returnValue = 
                        DomainMapper.ParseList<AppearanceDomain>(json, 
                            "{\"AppearanceWrapper\":");
                    // Appearance lists go out as AppearanceEventArgs, so they reach whatever
                    // handles appearance events rather than player events.
                    OnServerEvent(new AppearanceEventArgs(
                        AppearanceEventArgs.Actions.LIST_CREATION, returnValue));                
                }
                catch (DomainException exception)
                {
                    LogException(exception, action, failMessage, session);
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, session);
            }
        }

        /// <summary>
        /// This function will retrieve a list of appearance definitions which 
        /// the player has currently donned.
        /// </summary>
        /// <param name="session">The session ID.</param>
        public IEnumerator ListWornAppearance(string session)
        {
            string action = "ListWornAppearance";

            string[] paramList = { "session" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session);
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            WWW www = CreateRequest("listwornappearance", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    session);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
                try
                {
                    // Parsed exactly as in ListCreationAppearance, so the two replies must keep
                    // the same shape.
                    IList<AppearanceDomain> returnValue = 
                        DomainMapper.ParseList<AppearanceDomain>(json, 
                            "{\"AppearanceWrapper\":");
                    // LIST_WORN is all that separates this event from the list of editable
                    // appearances.
                    OnServerEvent(new AppearanceEventArgs(
                        AppearanceEventArgs.Actions.LIST_WORN, returnValue));                
                }
                catch (DomainException exception)
                {
                    LogException(exception, action, failMessage, session);
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, session);
            }            
        }

        /// <summary>
        /// This convenience function will set the player's appearance
        /// all at once.
        /// </summary>
        /// <param name="session">The session ID.</param>
        /// <param name="gender">This is the player's gender.</param>
        /// <param name="skinColor">This is the new skin color.</param> 
        /// <param name="appearanceList">This is a list of appearance
        /// data representing the appearance the player
        /// has donned.</param> 
        public IEnumerator SetupAvatar(string session, Gender gender,
            int skinColor, IList<AppearanceData> appearanceList)
        {
            string action = "SetupAvatar";

            string[] paramList = { "session", "gender", 
                "skin color", "appearance list" };
            
            // json stays null if serialization throws, and the check below relies on that to skip
            // the request.
            string json = null;
            
            try
            {
                // The list is serialized before anything is logged or sent. If it fails, the start
                // log is skipped and only the conversion-error entry is written.
                json = DomainMapper.ToJsonList(appearanceList,
                    "{\"AppearanceData\":");
                // ServerData.ToString turns the list into text for the log, so the log shows the
                // list contents rather than the type name.
                LogMessage(LogType.Log, action, 
                    GetLogMessage(paramList), session, gender, 
                        skinColor, ServerData.ToString(appearanceList));                
            }
            catch (DomainException exception)
            {
                LogException(exception, action, 
                    GetLogMessage(paramList, "Conversion error with "), 
                        session, gender, 
                        skinColor, ServerData.ToString(appearanceList));                
            }

            // Skips the network call when conversion failed or gave an empty string. The coroutine
            // then ends without yielding and without raising an event, so listeners get no avatar
            // reply.
            if (string.IsNullOrEmpty(json) == false)
            {
                WWWForm form = new WWWForm();
                form.AddField("session", session);
                // Gender is sent as the string form of the value CharEnum.GetCharValue returns for
                // it, not as the enum's name.
                form.AddField("gender", 
                    CharEnum.GetCharValue(gender).ToString());
                // The int overload of AddField writes the number as text.
                form.AddField("skinColor", skinColor);
                // The whole appearance list travels as one JSON string in a single form field.
                form.AddField("appearanceDataList", json);
                WWW www = CreateRequest("setupavatar", form);
                float time = Time.realtimeSinceStartup;

                yield return www;

                LogMessage(LogType.Log, action, 
                    GetLogMessage(paramList, "({0} seconds) ", 
                        1), Time.realtimeSinceStartup - time, 
                        session, gender, skinColor, 
                        ServerData.ToString(appearanceList));

                json = null;
                string failMessage = GetLogMessage(paramList, "Fail with ");

                if (ExtractResponseData(www, out json))
                {
                    try
                    {
		                // Read with the same player wrapper and nested header as the other player
		                // replies.
		                PlayerDomain returnValue = 
                            DomainMapper.ParseObject<PlayerDomain>(json, 
                                "{\"PlayerWrapper\":", 
                                HEADER_NESTED_DOMAIN_PLAYER);
		                // The listener receives the player as the server returned it after the
		                // avatar was set up.
		                OnServerEvent(new PlayerEventArgs(
                            PlayerEventArgs.Actions.SETUP_AVATAR, returnValue));		    				
                    }
                    catch (DomainException exception)
                    {
                        LogException(exception, action, failMessage, 
                            session, gender, skinColor,
                            ServerData.ToString(appearanceList));
                    }
                }
                else
                {
                    LogMessage(LogType.Warning, action, failMessage, 
                        session, gender, skinColor, 
                        ServerData.ToString(appearanceList));
                }
            }
        }

        /// <summary>
        /// This function will change a player's tutorial state to complete.
        /// </summary>
        /// <param name="session">The session ID.</param>
        public IEnumerator CompleteTutorial(string session)
        {
            string action = "CompleteTutorial";

            string[] paramList = { "session" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session);
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // Sends only the session; the server decides which tutorial state to record.
            WWW www = CreateRequest("completetutorial", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, 
                    session);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
                try
                {
		            PlayerDomain returnValue = 
                        DomainMapper.ParseObject<PlayerDomain>(json, 
                            "{\"PlayerWrapper\":", 
                            HEADER_NESTED_DOMAIN_PLAYER);
		            // The reply is the updated player, not a flag, so listeners can read the new
		            // state straight from it.
		            OnServerEvent(new PlayerEventArgs(
                        PlayerEventArgs.Actions.COMPLETE_TUTORIAL, returnValue));
                }
                catch (DomainException exception)
                {
                    LogException(exception, action, failMessage, session);
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, session);
            }
        }

        /// <summary>
        /// This function will change the player's skincolor.
        /// </summary>
        /// <param name="session">The session ID.</param>
        /// <param name="skinColor">This is the new skin color.</param> 
        public IEnumerator ChangeSkinColor(string session, int skinColor)
        {
            string action = "ChangeSkinColor";

            string[] paramList = { "session", "skin color" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session, skinColor);
            
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // The skin color goes out as a number through the int overload, with no range check
            // here.
            form.AddField("skinColor", skinColor);
            WWW www = CreateRequest("changeskincolor", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList, "({0} seconds) ", 
                    1), Time.realtimeSinceStartup - time, session,
                    skinColor);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
                try
                {
		            PlayerDomain returnValue = 
                        DomainMapper.ParseObject<PlayerDomain>(json, 
                            "{\"PlayerWrapper\":", 
                            HEADER_NESTED_DOMAIN_PLAYER);
		            // CHANGE_SKIN_COLOR carries the player returned by the server, which listeners
		            // can use in place of the value they requested.
		            OnServerEvent(new PlayerEventArgs(
                        PlayerEventArgs.Actions.CHANGE_SKIN_COLOR, returnValue));
                }
                catch (DomainException exception)
                {
                    LogException(exception, action, failMessage, 
                        session, skinColor);
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, 
                    session, skinColor);
            }
        }

        /// <summary>
        /// This function will change a player's appearance.
        /// </summary>
        /// <param name="session">The session ID.</param>
        /// <param name="appearance">An appearance data array containing the
        /// new appearance.</param> 
        public IEnumerator SaveAppearance(string session,
            AppearanceData appearance)
        {
            string action = "SaveAppearance";

            string[] paramList = { "session", "appearance" };
            
            // As in SetupAvatar, json stays null when conversion throws, which stops the request
            // below.
            string json = null;
            
            try
            {
                // A single object is serialized with ToJson under the same AppearanceData prefix
                // that SetupAvatar uses for its list.
                json = DomainMapper.ToJson(appearance,
                    "{\"AppearanceData\":");
                LogMessage(LogType.Log, action, 
                    GetLogMessage(paramList), session,
                        appearance);                
            }
            catch (DomainException exception)
            {
                LogException(exception, action, 
                    GetLogMessage(paramList, "Conversion error with "), 
                        session, appearance);                
            }

            // When conversion fails or yields an empty string, the method returns without a
            // request or an event.
            if (string.IsNullOrEmpty(json) == false)
            {
                WWWForm form = new WWWForm();
                form.AddField("session", session);
                form.AddField("appearanceData", json);
                WWW www = CreateRequest("saveappearance", form);
                float time = Time.realtimeSinceStartup;

                yield return www;

                LogMessage(LogType.Log, action, 
                    GetLogMessage(paramList, "({0} seconds) ", 
                        1), Time.realtimeSinceStartup - time, 
                        session, appearance);

                json = null;
                string failMessage = GetLogMessage(paramList, "Fail with ");

                if (ExtractResponseData(www, out json))
                {
                    try
                    {
		                // The reply is an AppearanceChangeDomain with its own wrapper prefix and
		                // the inherited HEADER_NESTED_DOMAIN_APPEARANCE_CHANGE header.
		                AppearanceChangeDomain returnValue = 
                            DomainMapper.ParseObject<AppearanceChangeDomain>(json, 
                                "{\"AppearanceChangeWrapper\":", 
                                HEADER_NESTED_DOMAIN_APPEARANCE_CHANGE);
		                // No action is passed; the AppearanceEventArgs constructor is chosen by
		                // the AppearanceChangeDomain type.
		                OnServerEvent(new AppearanceEventArgs(returnValue));		    				
                    }
                    catch (DomainException exception)
                    {
                        LogException(exception, action, failMessage, 
                            session, appearance);
                    }
                }
                else
                {
                    LogMessage(LogType.Warning, action, failMessage, 
                        session, appearance);
                }
            }
        }

        /// <summary>
        /// This function will decay a player's fame.
        /// </summary>
        /// <param name="session">The session ID.</param>
        public IEnumerator DecayFame(string session)
        {
            string action = "DecayFame";

            string[] paramList = { "session" };
            LogMessage(LogType.Log, action, 
                GetLogMessage(paramList), session);

            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // The request carries only the session, so the amount of decay is not set here.
            WWW www = CreateRequest("decayfame", form);
            float time = Time.realtimeSinceStartup;

            yield return www;

            LogMessage(LogType.Log, action, GetLogMessage(paramList, 
                "({0} seconds) ", 1), Time.realtimeSinceStartup - time, 
                    session);

            string json = null;
            string failMessage = GetLogMessage(paramList, "Fail with ");

            if (ExtractResponseData(www, out json))
            {
                try
                {
                    // PlayerFameDomain is read with only a wrapper prefix and no nested header.
                    PlayerFameDomain returnValue = 
                        DomainMapper.ParseObject<PlayerFameDomain>(json, 
                            "{\"PlayerFameWrapper\":");
                    // The PlayerEventArgs constructor that takes a PlayerFameDomain is chosen by
                    // type, as with balances, so no action is set here.
                    OnServerEvent(new PlayerEventArgs(returnValue));
                }
                catch (DomainException exception)
                {
                    LogException(exception, action, failMessage, session);                   
                }
            }
            else
            {
                LogMessage(LogType.Warning, action, failMessage, session);
            }
        }
    }
}
