/*
 * Sends premium purchases and payment execution to the "Payment" service as Unity coroutines. Each
 * method logs its call, posts a form with the session, waits for the WWW response and logs the
 * elapsed time. It then parses the extracted JSON and raises a PaymentEventArgs through
 * OnServerEvent. Failed extraction or parsing is only logged, so listeners get an event only on
 * success. Unlike the friend calls there is no JSON conversion step, so every call reaches the
 * server.
 */
using System.Collections;

using UnityEngine;

using Drarevio.Domain.Common;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class PaymentServer: DomainServer
	{
		private const string SERVICE_NAME = "Payment";

		protected PaymentServer(string host, int port): base(host, port, SERVICE_NAME)
		{}

		///<summary>
		/// Contact server for purchase premium using premium product key
		///</summary>
		public IEnumerator PurchasePremium(string session, PremiumPurchasePlatform platform, PremiumProductDomain premiumProduct)
		{
			string method = "PurchasePremium";
			string[] parameters = new string[]{"session", "platform", "premium product"};
			string maskedSession = "***";

			// Logged before the request is built, since there is no serialization step that could
			// fail first.
			this.LogMessage(LogType.Log, method, GetLogMessage(parameters, null), maskedSession, platform, premiumProduct);

			WWWForm data = new WWWForm();
			data.AddField("session", session);
			// The enum is sent as its string value, not its numeric value.
			data.AddField("platform", StringEnum.GetStringValue(platform));
			// Only the product id is sent; a null premiumProduct throws here, on the coroutine's
			// first step, before any request is made.
			data.AddField("premiumProduct", premiumProduct.id);

			WWW request = CreateRequest("purchasepremium", data);

			float requestTime = Time.realtimeSinceStartup;

			yield return request;

			this.LogMessage(LogType.Log, method, GetLogMessage(parameters, "({0} seconds) ", 1), (Time.realtimeSinceStartup - requestTime), maskedSession, platform, premiumProduct);

			string responseJson = null;
			string failMessage = GetLogMessage(parameters, "Fail with ");

			if(this.ExtractResponseData(request, out responseJson))
			{
				try
				{
					// A successful reply is parsed under a "PaymentOrderWrapper" header.
					PaymentOrderDomain paymentOrder = DomainMapper.ParseObject<PaymentOrderDomain>
						(
							responseJson,
							"{\"PaymentOrderWrapper\":"
						);

					// The event carries both the product that was requested and the order the
					// server created for it.
					this.OnServerEvent(new PaymentEventArgs(premiumProduct, paymentOrder));
				}
				catch(DomainException e)
				{
					this.LogException(e, method, failMessage, maskedSession, platform, premiumProduct);
				}
			}
			else
			{
				this.LogMessage(LogType.Warning, method, failMessage, maskedSession, platform, premiumProduct);
			}
		}

		///<summary>
		/// Contact server for execute payment order using given order info and receipt
		///</summary>
		public IEnumerator Execute(string session, PremiumPurchasePlatform platform, string order, string receipt)
		{
			string method = "Execute";
			string[] parameters = new string[]{"session", "platform", "order", "receipt"};
			string maskedSession = "***";

			this.LogMessage(LogType.Log, method, GetLogMessage(parameters, null), maskedSession, platform, order, receipt);

			WWWForm data = new WWWForm();
			data.AddField("session", session);
			data.AddField("order", order);
			data.AddField("receipt", receipt);

			// The platform's string value is passed to CreateRequest alongside the "execute"
			// action instead of as a form field.
			WWW request = CreateRequest(StringEnum.GetStringValue(platform), "execute", data);

			float requestTime = Time.realtimeSinceStartup;

			yield return request;

			this.LogMessage(LogType.Log, method, GetLogMessage(parameters, "({0} seconds) ", 1), (Time.realtimeSinceStartup - requestTime), maskedSession, platform, order, receipt);

			string responseJson = null;
			string failMessage = GetLogMessage(parameters, "Fail with ");

			if(this.ExtractResponseData(request, out responseJson))
			{
				try
				{
					// Parses the reply as a PaymentDomain, with the nested-domain header for its
					// inner data.
					PaymentDomain payment = DomainMapper.ParseObject<PaymentDomain>
						(
							responseJson,
							"{\"PaymentWrapper\":",
							HEADER_NESTED_DOMAIN_PAYMENT
						);

					// Unlike PurchasePremium, this event carries only the payment result.
					this.OnServerEvent(new PaymentEventArgs(payment));
				}
				catch(DomainException e)
				{
					this.LogException(e, method, failMessage, maskedSession, platform, order, receipt);
				}
			}
			else
			{
				// Reached when response extraction fails; the order and receipt appear in the log
				// along with the masked session.
				this.LogMessage(LogType.Warning, method, failMessage, maskedSession, platform, order, receipt);
			}
		}
	}
}
