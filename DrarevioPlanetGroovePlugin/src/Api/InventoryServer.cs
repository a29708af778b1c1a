/*
 * Serves the "Player/Inventory" service with two Unity coroutines. Sell posts an InventoryData as
 * JSON and reports the resulting player balance, and List fetches StudioItemDomain entries. Each
 * one yields on a WWW request and delivers its result only through OnServerEvent with an
 * InventoryEventArgs. Failures are logged and produce no event.
 */
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using Drarevio.PlanetGroove.Plugin.Common;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class InventoryServer : DomainServer
	{
		
		#region Constants
		
		private const string SERVICE_NAME	= "Player/Inventory";
		
		#endregion
		
		
		
		#region Constructor

		protected InventoryServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}
		
		#endregion
		
		//
		// Number: 4xx
		// 
		#region R/W Commands
        public IEnumerator Sell(string session, InventoryData inventory)
        {
            const string methodName = "Sell";
            string[] logKeys = new string[] { HEADER_SESSION, HEADER_INVENTORY };
            
            string json = null;
            // Serialization happens before any request. If ToJson throws a DomainException, json
            // stays null, and the start-of-call log line is skipped because it sits after ToJson
            // inside the try.
            try
            {
            	// The second argument is a literal that opens a JSON object keyed InventoryData;
            	// the resulting string is posted as the HEADER_INVENTORY_DATA field.
            	json = DomainMapper.ToJson(inventory, "{\"InventoryData\":");
                LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session, inventory);
            }
            catch (DomainException e)
            {
                LogException(e, methodName, GetLogMessage(logKeys, "Conversion error with "), session, inventory);
            }
            
            // With null or empty JSON, the coroutine ends without ever yielding, so no request is
            // sent and no event is raised. The caller only sees the exception log from the catch
            // above.
            if(!string.IsNullOrEmpty(json))
            {
	            WWWForm wwwForm                 = new WWWForm();
	            wwwForm.AddField(HEADER_SESSION, session);
	            wwwForm.AddField(HEADER_INVENTORY_DATA, json);
	
	            WWW www = CreateRequest("sell", wwwForm);
	            // As in the other calls, the elapsed time logged below covers the whole wait,
	            // because this timestamp is taken just before the yield.
	            float startRequestTime = Time.realtimeSinceStartup;
	            yield return www;
	
	            LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session, inventory);
	            
	            string responseData = null;
	            string failMessage = GetLogMessage(logKeys, LOG_WITH_ERROR);
	            if (ExtractResponseData(www, out responseData))
	            {
	                try
	                {
	                	// The reply to a sale is parsed as a PlayerBalanceDomain, not as
	                	// inventory, and only that balance is passed on to listeners.
	                	PlayerBalanceDomain domain	= DomainMapper.ParseObject<PlayerBalanceDomain>(responseData, PlayerBalanceDomain.HEADER_WRAPPER);
	                    OnServerEvent(new InventoryEventArgs(domain));
	                }
	                catch (DomainException e)
	                {
	                    LogException(e, methodName, failMessage, session, inventory);
	                }
	            }
	            else
	                LogMessage(LogType.Warning, methodName, failMessage, session, inventory);
            }
        }
		#endregion R/W Commands

		//
		// Number: 8xx
		// 
		#region Read Only Commands
        public IEnumerator List(string session)
        {
            const string methodName = "List";
            string[] logKeys = new string[] { HEADER_SESSION };
            
            LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, null), session);
            
            WWWForm wwwForm                 = new WWWForm();
            wwwForm.AddField(HEADER_SESSION, session);

            WWW www = CreateRequest("list", wwwForm);
            float startRequestTime = Time.realtimeSinceStartup;
            yield return www;

            LogMessage(LogType.Log, methodName, GetLogMessage(logKeys, LOG_WITH_ELAPSED, 1), Time.realtimeSinceStartup - startRequestTime, session);

            string responseData = null;
            string failMessage  = GetLogMessage(logKeys, LOG_WITH_ERROR);
            // The outcome rules match Sell: a failed extraction logs a warning, a DomainException
            // while parsing is logged, and in either case no InventoryEventArgs is raised.
            if (ExtractResponseData(www, out responseData))
            {
                try
                {
                    // The list is parsed with StudioItemDomain's wrapper key. Exceptions other
                    // than DomainException escape the coroutine.
                    IList<StudioItemDomain> domainList = DomainMapper.ParseList<StudioItemDomain>(responseData, StudioItemDomain.HEADER_WRAPPER);
                    OnServerEvent(new InventoryEventArgs(domainList));
                }
                catch (DomainException e)
                {
                    LogException(e, methodName, failMessage, session);
                }
            }
            else
                LogMessage(LogType.Warning, methodName, failMessage, session);
        }
		#endregion Read Only Commands
	}
}
