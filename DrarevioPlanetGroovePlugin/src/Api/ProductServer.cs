/*
 * Fetches catalogue data from a remote "Product" service using Unity coroutines. Each public
 * method first logs its call. It then posts a form to its own endpoint, carrying the session and,
 * for the List overloads, a body part or product type. It suspends until the response arrives and
 * logs the elapsed real time. It then parses the response text into a list of domain objects and
 * passes that list to OnServerEvent inside a ProductEventArgs. A failed response or a
 * DomainException while parsing is logged, and no event is raised.
 */
using System.Collections.Generic;

using Drarevio.Domain.Common;
using Drarevio.Domain.Mapper;

using UnityEngine;

using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class ProductServer : DomainServer
	{
		private const string SERVICE_NAME = "Product";
		
		/// <summary>
		/// Protected, so instances come only from derived types or from within this class; the
		/// fixed service name goes to the base with the host and port.
		/// </summary>
		protected ProductServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}

		//
		// skin color related
		//
		
		public System.Collections.IEnumerator ListSkinColor(string session)
		{
			string methodName = "ListSkinColor";
			string[] parameterNames = { "session" };
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, null, 0), session);
			
			// create parameters
			WWWForm parameters = new WWWForm();
			parameters.AddField("session", session);

			// make a server call
			WWW request = CreateRequest("listskincolor", parameters);
			// Real time is used so the logged duration is not scaled by Time.timeScale.
			float startTime = Time.realtimeSinceStartup;
			// Yielding the WWW suspends the coroutine until the request finishes; nothing runs at
			// all unless the enumerator is driven, for example by StartCoroutine.
			yield return request;
			// The elapsed seconds are passed ahead of the session so they line up with the seconds
			// placeholder in the prefix.
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, "({0} seconds) ", 1), (Time.realtimeSinceStartup - startTime), session);

			// do something based on the server response
			string responseString = null;
			// Built once and shared by the parse-failure branch and the failed-response branch.
			string failMessage = GetLogMessage(parameterNames, "Fail with ", 0);
			// When extraction fails, nothing is parsed and no event is raised; only a warning is
			// logged.
			if (ExtractResponseData(request, out responseString))
			{
				try
				{
					// Only DomainException is caught, so any other exception from parsing or from
					// event handlers ends the coroutine.
					IList<SkinColorDomain> result = DomainMapper.ParseList<SkinColorDomain>(responseString, "{\"SkinColorWrapper\":", null);
					OnServerEvent(new ProductEventArgs(result));
				}
				catch (DomainException e)
				{
					LogException(e, methodName, failMessage, session);
				}
			}
			else
			{
				LogMessage(LogType.Warning, methodName, failMessage, session);
			}
		}

		//
		// product related
		//
		
		public System.Collections.IEnumerator List(string session, BodyPart bodyPart)
		{
			// Both List overloads log under the same name, so the parameter names ("body part"
			// versus "type") tell their entries apart.
			string methodName = "List";
			string[] parameterNames = { "session", "body part" };
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, null, 0), session, bodyPart);
			
			// create parameters
			WWWForm parameters = new WWWForm();
			parameters.AddField("session", session);
			// The enum is sent as its string value rather than its number.
			parameters.AddField("bodyPart", StringEnum.GetStringValue(bodyPart));

			// make a server call
			WWW request = CreateRequest("listbodypart", parameters);
			float startTime = Time.realtimeSinceStartup;
			yield return request;
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, "({0} seconds) ", 1), (Time.realtimeSinceStartup - startTime), session, bodyPart);

			// do something based on the server response
			string responseString = null;
			string failMessage = GetLogMessage(parameterNames, "Fail with ", 0);
			if (ExtractResponseData(request, out responseString))
			{
				try
				{
					IList<ProductDomain> result = DomainMapper.ParseList<ProductDomain>(responseString, "{\"ProductWrapper\":", null);
					// The body part travels with the list so listeners can tell which query the
					// result answers.
					OnServerEvent(new ProductEventArgs(bodyPart, result));
				}
				catch (DomainException e)
				{
					LogException(e, methodName, failMessage, session, bodyPart);
				}
			}
			else
			{
				LogMessage(LogType.Warning, methodName, failMessage, session, bodyPart);
			}
		}

		public System.Collections.IEnumerator List(string session, ProductType type)
		{
			string methodName = "List";
			string[] parameterNames = { "session", "type" };
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, null, 0), session, type);
			
			// create parameters
			WWWForm parameters = new WWWForm();
			parameters.AddField("session", session);
			parameters.AddField("type", StringEnum.GetStringValue(type));

			// make a server call
			WWW request = CreateRequest("listtype", parameters);
			float startTime = Time.realtimeSinceStartup;
			yield return request;
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, "({0} seconds) ", 1), (Time.realtimeSinceStartup - startTime), session, type);

			// do something based on the server response
			string responseString = null;
			string failMessage = GetLogMessage(parameterNames, "Fail with ", 0);
			if (ExtractResponseData(request, out responseString))
			{
				try
				{
					IList<ProductDomain> result = DomainMapper.ParseList<ProductDomain>(responseString, "{\"ProductWrapper\":", null);
					// Carries the product type instead of a body part, which selects a different
					// ProductEventArgs constructor.
					OnServerEvent(new ProductEventArgs(type, result));
				}
				catch (DomainException e)
				{
					LogException(e, methodName, failMessage, session, type);
				}
			}
			else
			{
				LogMessage(LogType.Warning, methodName, failMessage, session, type);
			}
		}

		//
		// premium product related
		//
		
		public System.Collections.IEnumerator ListPremium(string session)
		{
			string methodName = "ListPremium";
			string[] parameterNames = { "session" };
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, null, 0), session);
			
			// create parameters
			WWWForm parameters = new WWWForm();
			parameters.AddField("session", session);

			// make a server call
			WWW request = CreateRequest("listpremium", parameters);
			float startTime = Time.realtimeSinceStartup;
			yield return request;
			LogMessage(LogType.Log, methodName, GetLogMessage(parameterNames, "({0} seconds) ", 1), (Time.realtimeSinceStartup - startTime), session);

			// do something based on the server response
			string responseString = null;
			string failMessage = GetLogMessage(parameterNames, "Fail with ", 0);
			if (ExtractResponseData(request, out responseString))
			{
				try
				{
					// The wrapper prefix differs from the other calls to match the premium element
					// type.
					IList<PremiumProductDomain> result = DomainMapper.ParseList<PremiumProductDomain>(responseString, "{\"PremiumProductWrapper\":", null);
					OnServerEvent(new ProductEventArgs(result));
				}
				catch (DomainException e)
				{
					LogException(e, methodName, failMessage, session);
				}
			}
			else
			{
				LogMessage(LogType.Warning, methodName, failMessage, session);
			}
		}
	}
}
