/*
 * Fetches one leaderboard from the "Leaderboard" service as a Unity coroutine. It posts the
 * session and the board type, waits for the reply, and raises a LeaderboardEventArgs that carries
 * the requested type together with the parsed LeaderboardDomain list. Errors are logged and raise
 * no event.
 */
using Drarevio.Domain.Common;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Common;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class LeaderboardServer : DomainServer
	{

        #region Constants

        private const string SERVICE_NAME = "Leaderboard";

        #endregion



        #region Constructor

        protected LeaderboardServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}
		
		#endregion
		
		//
		// Number: 8xx
		// 
		#region Read Only Commands
        public IEnumerator List(string session, LeaderboardType type)
        {
            const string methodName = "List";
            string[] logKeys = new string[] { HEADER_SESSION, HEADER_LEADER_BOARD_TYPE };
            
            LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session, type); 
            
            WWWForm wwwForm = new WWWForm();
            wwwForm.AddField(HEADER_SESSION, session);
            // The enum is sent as the string form of its char value from CharEnum.GetCharValue,
            // not as its name or integer, so the field holds a single character.
            wwwForm.AddField(HEADER_LEADER_BOARD_TYPE, CharEnum.GetCharValue(type).ToString());

            WWW www = CreateRequest("list", wwwForm);
            // The elapsed time logged below covers the whole wait, because this timestamp is taken
            // just before the yield.
            float startRequestTime = Time.realtimeSinceStartup;
            yield return www;

            LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session, type);

            string responseData = null;
            string failMessage  = GetLogMessage(logKeys, LOG_WITH_ERROR);
            if (ExtractResponseData(www, out responseData))
            {
                try
                {
                    IList<LeaderboardDomain> domainList = DomainMapper.ParseList<LeaderboardDomain>(responseData, LeaderboardDomain.HEADER_WRAPPER);
                    // The requested type goes along with the list, so listeners can tell which
                    // board a list belongs to when several requests are pending.
                    OnServerEvent(new LeaderboardEventArgs(type, domainList));
                }
                catch (DomainException e)
                {
                    // The type is logged with the session, so a failed parse names the board that
                    // was requested.
                    LogException(e, methodName, failMessage, session, type);
                }
            }
            else
                LogMessage(LogType.Warning, methodName, failMessage, session, type);
		}
		#endregion Read Only Commands
	}
}
