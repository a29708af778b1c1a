/*
 * Unity coroutines that post form data to the studio item service and report results to listeners
 * through OnServerEvent. Each method logs its inputs and turns any structured argument into JSON
 * with DomainMapper. It then builds a WWWForm, yields the WWW request so the calling coroutine
 * waits for the reply, and logs the elapsed time. Finally it checks the reply with
 * ExtractResponseData and raises a StudioItemEventArgs. A failed conversion, a failed reply or a
 * DomainException while parsing is only logged, and no event is raised. The methods are iterators,
 * so nothing is sent until the caller drives the enumerator, for example with StartCoroutine.
 */
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Api
{
    /// <summary>
    /// Client for the "Player/Studio/Item" service; request creation, response extraction, logging
    /// and event raising come from DomainServer.
    /// </summary>
    public class StudioItemServer : DomainServer
    {
        private const string SERVICE_NAME = "Player/Studio/Item";

        /// <summary>
        /// Protected, so instances are made only from derived types; host and port go to the base
        /// together with the fixed service name.
        /// </summary>
        protected StudioItemServer(string host, int port)
            : base(host, port, SERVICE_NAME)
        {

        }

        /// <summary>
        /// Fetches the player's active studio items and raises an event carrying the parsed list.
        /// </summary>
        public IEnumerator ListActive(string session)
        {
            string method = "ListActive";
            string[] methodParamNameArray = { "session" };
            // The start log passes only the call's values, while the timed log after the request
            // puts the elapsed seconds first, matching its "({0} seconds) " prefix.
            LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, null, 0), session);

            WWWForm form = new WWWForm();
            form.AddField("session", session);

            WWW request = CreateRequest("listactive", form);
            // realtimeSinceStartup is not scaled by Time.timeScale, so the logged duration is
            // wall-clock time even if the game is paused.
            float startTime = Time.realtimeSinceStartup;
            // Yielding the WWW suspends this coroutine until the download finishes; everything
            // below runs on a later frame.
            yield return request;
            LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session);

            String responseData = null;
            String failMessage = GetLogMessage(methodParamNameArray, "Fail with ", 0);
            // On a failed reply only a warning is logged, so listeners get no event and cannot
            // tell a failure from a request still in flight.
            if (ExtractResponseData(request, out responseData))
            {
                try
                {
                    // Only DomainException is caught; any other exception from parsing or from
                    // event handlers ends the coroutine and propagates to whatever drives it.
                    IList<StudioItemDomain> itemList = DomainMapper.ParseList<StudioItemDomain>(responseData, StudioItemDomain.HEADER_WRAPPER);
                    OnServerEvent(new StudioItemEventArgs(itemList));
                }
                catch (DomainException de)
                {
                    LogException(de, method, failMessage, session);
                }
            }
            else
            {
                LogMessage(LogType.Warning, method, failMessage, session);
            }
        }

        /// <summary>
        /// Sends one item to be placed, along with the current studio score, and raises an event
        /// with the parsed item change.
        /// </summary>
        public IEnumerator PlaceActive(string session, StudioItemData item, long studioScore)
        {
            string method = "PlaceActive";
            string[] methodParamNameArray = { "session", "item", "studio score" };
            String convertedItemData = null;
            try
            {
                convertedItemData = DomainMapper.ToJson(item, "{\"StudioItemData\":");
                // The start log sits after ToJson inside the try, so a conversion failure produces
                // only the exception log below.
                LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, null, 0), session, item, studioScore);
            }
            catch (DomainException de)
            {
                LogException(de, method, GetLogMessage(methodParamNameArray, "Conversion error with ", 0), session, item, studioScore);
            }
            // If conversion threw, or returned an empty string, no request is sent and the
            // coroutine ends without any event.
            if (!String.IsNullOrEmpty(convertedItemData))
            {
                WWWForm form = new WWWForm();
                form.AddField("session", session);
                form.AddField("itemData", convertedItemData);
                form.AddField("studioScore", studioScore.ToString());

                WWW request = CreateRequest("placeactive", form);
                float startTime = Time.realtimeSinceStartup;
                yield return request;
                LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session, item, studioScore);

                String responseData = null;
                String failMessage = GetLogMessage(methodParamNameArray, "Fail with ", 0);
                if (ExtractResponseData(request, out responseData))
                {
                    try
                    {
                        StudioItemChangeDomain studioItemChange = DomainMapper.ParseObject<StudioItemChangeDomain>(responseData, "{\"StudioItemChangeWrapper\":", HEADER_NESTED_DOMAIN_STUDIO_ITEM_CHANGE);
                        // The sent item's purchase value travels with the parsed change, so the
                        // event pairs the server's answer with what was requested.
                        OnServerEvent(new StudioItemEventArgs(studioItemChange, item.purchase));
                    }
                    catch (DomainException de)
                    {
                        LogException(de, method, failMessage, session, item, studioScore);
                    }
                }
                else
                {
                    LogMessage(LogType.Warning, method, failMessage, session, item, studioScore);
                }
            }
            // Also reached when conversion failed, so in that case the coroutine finishes on its
            // first step without yielding a request.
            yield break;
        }

        /// <summary>
        /// Same flow as PlaceActive, but a successful reply carries no parsed data; listeners only
        /// get the STORE_ACTIVE action.
        /// </summary>
        public IEnumerator StoreActive(string session, StudioItemData item, long studioScore)
        {
            string method = "StoreActive";
            string[] methodParamNameArray = { "session", "item", "studio score" };
            String convertedItemData = null;
            try
            {
                convertedItemData = DomainMapper.ToJson(item, "{\"StudioItemData\":");
                LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, null, 0), session, item, studioScore);
            }
            catch (DomainException de)
            {
                LogException(de, method, GetLogMessage(methodParamNameArray, "Conversion error with ", 0), session, item, studioScore);
            }
            if (!String.IsNullOrEmpty(convertedItemData))
            {
                WWWForm form = new WWWForm();
                form.AddField("session", session);
                form.AddField("itemData", convertedItemData);
                form.AddField("studioScore", studioScore.ToString());

                WWW request = CreateRequest("storeactive", form);
                float startTime = Time.realtimeSinceStartup;
                yield return request;
                LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session, item, studioScore);

                String responseData = null;
                String failMessage = GetLogMessage(methodParamNameArray, "Fail with ", 0);
                // The response body is extracted but never read; success alone triggers the event.
                if (ExtractResponseData(request, out responseData))
                {
                    OnServerEvent(new StudioItemEventArgs(StudioItemEventArgs.Actions.STORE_ACTIVE));
                }
                else
                {
                    LogMessage(LogType.Warning, method, failMessage, session, item, studioScore);
                }
            }
            yield break;
        }

        /// <summary>
        /// Clears the active items with no serialization step, so the request is always sent.
        /// </summary>
        public IEnumerator ClearActive(string session, long studioScore)
        {
            string method = "ClearActive";
            string[] methodParamNameArray = { "session", "studio score" };
            LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, null, 0), session, studioScore);

            WWWForm form = new WWWForm();
            form.AddField("session", session);
            form.AddField("studioScore", studioScore.ToString());

            WWW request = CreateRequest("clearactive", form);
            float startTime = Time.realtimeSinceStartup;
            yield return request;
            LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session, studioScore);

            String responseData = null;
            String failMessage = GetLogMessage(methodParamNameArray, "Fail with ", 0);
            if (ExtractResponseData(request, out responseData))
            {
                OnServerEvent(new StudioItemEventArgs(StudioItemEventArgs.Actions.CLEAR_ACTIVE));
            }
            else
            {
                LogMessage(LogType.Warning, method, failMessage, session, studioScore);
            }
        }

        /// <summary>
        /// Saves item usage, plus optional payout details, and raises either a balance event or a
        /// plain SAVE_ACTIVE_USAGE event.
        /// </summary>
        public IEnumerator SaveActiveUsage(string session, IList<StudioItemUsageData> usageList, StudioPayoutData payoutDetails)
        {
            string method = "SaveActiveUsage";
            string[] methodParamNameArray = { "session", "usage list", "payout details" };
            string usageDataListJson = null;
            string payoutDataJson = null;
            try
            {
                // The usage list is converted first. If it throws, usageDataListJson stays null
                // and nothing is sent. If only the payout conversion throws, the list JSON is
                // already set, so the request still goes out without payoutData.
                usageDataListJson = DomainMapper.ToJsonList(usageList, "{\"StudioItemUsageData\":");
                if (payoutDetails != null)
                {
                    payoutDataJson = DomainMapper.ToJson(payoutDetails, "{\"StudioPayoutData\":");
                }
                LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, null, 0), session, ServerData.ToString(usageList), payoutDetails);
            }
            catch (DomainException de)
            {
                LogException(de, method, GetLogMessage(methodParamNameArray, "Conversion error with ", 0), session, ServerData.ToString(usageList), payoutDetails);
            }
            if (!String.IsNullOrEmpty(usageDataListJson))
            {
                WWWForm form = new WWWForm();
                form.AddField("session", session);
                form.AddField("usageDataList", usageDataListJson);
                // The payout field is omitted rather than sent empty when there are no payout
                // details or their conversion failed.
                if (!String.IsNullOrEmpty(payoutDataJson))
                {
                    form.AddField("payoutData", payoutDataJson);
                }

                WWW request = CreateRequest("saveactiveusage", form);
                float startTime = Time.realtimeSinceStartup;
                yield return request;
                LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session, ServerData.ToString(usageList), payoutDetails);

                String responseData = null;
                String failMessage = GetLogMessage(methodParamNameArray, "Fail with ", 0);
                if (ExtractResponseData(request, out responseData))
                {
                    try
                    {
                        PlayerBalanceDomain balance = DomainMapper.ParseObject<PlayerBalanceDomain>(responseData, PlayerBalanceDomain.HEADER_WRAPPER);
                        // A null parse result is not an error: the event then carries only the
                        // SAVE_ACTIVE_USAGE action instead of a balance.
                        if (balance != null)
                        {
                            OnServerEvent(new StudioItemEventArgs(balance));
                        }
                        else
                        {
                            OnServerEvent(new StudioItemEventArgs(StudioItemEventArgs.Actions.SAVE_ACTIVE_USAGE));
                        }
                    }
                    catch (DomainException de)
                    {
                        LogException(de, method, failMessage, session, ServerData.ToString(usageList), payoutDetails);
                    }
                }
                else
                {
                    LogMessage(LogType.Warning, method, failMessage, session, ServerData.ToString(usageList), payoutDetails);
                }
            }
        }

        /// <summary>
        /// Saves a list of mess items with optional payout details. Unlike the other senders, it
        /// posts even when both inputs are null or fail to convert, in which case the form holds
        /// only the session.
        /// </summary>
        public IEnumerator SaveActiveMess(string session, IList<StudioItemData> messList, StudioPayoutData payoutDetails)
        {
            string method = "SaveActiveMess";
            string[] methodParamNameArray = { "session", "mess list", "payout details" };
            string messDataListJson = null;
            string payoutDataJson = null;
            // Built before the try so both the normal logs and the catch block can show the list
            // without calling ToString on null.
            string messListText = (messList != null) ? ServerData.ToString(messList) : null;
            try
            {
                if (messList != null)
                {
                    messDataListJson = DomainMapper.ToJsonList(messList, "{\"StudioItemData\":");
                }
                if (payoutDetails != null)
                {
                    payoutDataJson = DomainMapper.ToJson(payoutDetails, "{\"StudioPayoutData\":");
                }
                LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, null, 0), session, messListText, payoutDetails);
            }
            catch (DomainException de)
            {
                LogException(de, method, GetLogMessage(methodParamNameArray, "Conversion error with ", 0), session, messListText, payoutDetails);
            }
            // Built unconditionally: each JSON field is added only when its conversion produced
            // text, so the server may receive any mix of messDataList and payoutData.
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            if (!String.IsNullOrEmpty(messDataListJson))
            {
                form.AddField("messDataList", messDataListJson);
            }
            if (!String.IsNullOrEmpty(payoutDataJson))
            {
                form.AddField("payoutData", payoutDataJson);
            }

            WWW request = CreateRequest("saveactivemess", form);
            float startTime = Time.realtimeSinceStartup;
            yield return request;
            LogMessage(LogType.Log, method, GetLogMessage(methodParamNameArray, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session, messListText, payoutDetails);

            String responseData = null;
            String failMessage = GetLogMessage(methodParamNameArray, "Fail with ", 0);
            if (ExtractResponseData(request, out responseData))
            {
                try
                {
                    // The reply is unwrapped with its own wrapper prefix and the nested header
                    // from the base before being passed to listeners as a mess change.
                    StudioMessChangeDomain messChange = DomainMapper.ParseObject<StudioMessChangeDomain>(responseData, "{\"StudioMessChangeWrapper\":", HEADER_NESTED_DOMAIN_STUDIO_MESS_CHANGE);
                    OnServerEvent(new StudioItemEventArgs(messChange));
                }
                catch (DomainException de)
                {
                    LogException(de, method, failMessage, session, messListText, payoutDetails);
                }
            }
            else
            {
                LogMessage(LogType.Warning, method, failMessage, session, messListText, payoutDetails);
            }
        }
    }
}
