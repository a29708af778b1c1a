using System.Collections;
using System.Collections.Generic;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;
using UnityEngine;

namespace Drarevio.PlanetGroove.Plugin.Api
{
    /// <summary>
    /// Coroutine client for the recipe endpoints. Each method is an iterator the caller must run to
    /// completion, and results reach listeners only through OnServerEvent, never as a return value.
    /// </summary>
    public class RecipeServer : DomainServer
    {
        private const string SERVICE_NAME = "Player/Recipe";

        /// <summary>
        /// Protected, so instances come only from a subclass. The service name fixes the path under
        /// which every request of this class is sent.
        /// </summary>
        protected RecipeServer(string host, int port) : base(host, port, SERVICE_NAME)
        {
        }

        /// <summary>
        /// Obtains all the recipes that are available to an account
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator List(string session)
        {
            string methodName = "List";
            string[] paramNames = new string[] {"session"};

            // Logged before the request so a call that never completes still leaves a trace. Only
            // the session is passed as an argument.
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                session);

            // Prepare the request
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            WWW request = this.CreateRequest("list", form);

            // Make the request
            float timerBefore = Time.realtimeSinceStartup;
            // Suspends the coroutine until the request finishes. Nothing after this line runs if
            // the caller stops the coroutine early.
            yield return request;

            // Display the a complete response
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore, session);

            // Obtain the response date
            string data = null;
            // Built before the outcome is known, so the same text serves both the parse failure
            // and the transport failure below.
            string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
            if (this.ExtractResponseData(request, out data))
            {
                // Only DomainException is caught. Any other exception from parsing or from a
                // listener leaves the coroutine.
                try
                {
                    // Get the object from the response data
                    IList<RecipeDomain> result = DomainMapper.ParseList<RecipeDomain>(data, "{\"RecipeWrapper\":", DomainServer.HEADER_NESTED_DOMAIN_RECIPE);

                    // Inform of the successful response with the obtained value
                    this.OnServerEvent(new RecipeEventArgs(result));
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
        /// Obtains a specific recipe
        /// </summary>
        /// <param name="session">The current session of the user</param>
        /// <param name="recipe">The recipe identifier to claim</param>
        /// <returns>The object that is being used to perform the request on the server</returns>
        public IEnumerator Claim(string session, int recipe)
        {
            // A claim that succeeds carries no parsed data. Listeners learn only that the CLAIM
            // action finished.
            string methodName = "Claim";
            string[] paramNames = new string[] { "session", "recipe" };

            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames),
                session, recipe);

            // Prepare the request
            WWWForm form = new WWWForm();
            form.AddField("session", session);
            // The recipe is sent as an int field. Claim sends the value as given and does not
            // check it.
            form.AddField("recipe", recipe);
            WWW request = this.CreateRequest("claim", form);

            // Make the request
            float timerBefore = Time.realtimeSinceStartup;
            yield return request;

            // Display the a complete response
            this.LogMessage(LogType.Log, methodName, this.GetLogMessage(paramNames, "({0} seconds) ", 1), Time.realtimeSinceStartup - timerBefore, session, recipe);

            // Obtain the response date
            string data = null;
            string messageResponse = this.GetLogMessage(paramNames, "Fail with ", 0);
            // The response data is read but not used. Success here means only that
            // ExtractResponseData accepted the response.
            if (this.ExtractResponseData(request, out data))
            {
                // Inform of the successful response with the obtained value
                this.OnServerEvent(new RecipeEventArgs(RecipeEventArgs.Actions.CLAIM));
            }
            else
            {
                // There has been a problem, inform of it
                this.LogMessage(LogType.Warning, methodName, messageResponse,
                    session, recipe);
            }
        }
    }
}
