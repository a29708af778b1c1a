/*
 * Requests appearance and studio asset lists from the remote "Asset" service as Unity coroutines;
 * each method does nothing unless the caller iterates it, for example with StartCoroutine. Both
 * methods follow the same path: log the call, post a WWWForm through CreateRequest, wait for the
 * response, log the elapsed time, then parse the body into an AssetGroupDomain. Results reach
 * listeners only through OnServerEvent as AssetEventArgs, not as a return value. A failed response
 * or a DomainException is logged and ends the coroutine without raising any event.
 */
using System.Collections;
using Drarevio.Domain.Common;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Editor.Common;
using Drarevio.PlanetGroove.Editor.Constant;
using Drarevio.PlanetGroove.Editor.Domain;
using Drarevio.PlanetGroove.Editor.Event;

using UnityEngine;

namespace Drarevio.PlanetGroove.Editor.Api {
	/// <summary>
	/// The asset server.
	/// </summary>
	public class AssetServer : EditorServer {
		#region constant
		/// <summary>
		/// Passed to the base constructor together with the host and port.
		/// </summary>
		private const string SERVICE_NAME = "Asset";
		#endregion constant

		#region constructor
		/// <summary>
		/// Create the asset server.
		/// </summary>
		/// <param name="host">The server host.</param>
		/// <param name="port">The server port.</param>
		protected AssetServer(string host, int port)
			: base(host, port, SERVICE_NAME) {
		}
		#endregion constructor

		#region list method
		/// <summary>
		/// List of appearance assets.
		/// </summary>
		/// <param name="session">The session id.</param>
		/// <param name="bucket">The target bucket.</param>
		/// <param name="gender">The gender.</param>
		/// <param name="bodyPart">The body part.</param>
		/// <returns></returns>
		public IEnumerator ListAppearance(string session, AssetBucket bucket, Gender gender,
				BodyPart bodyPart) {
			string serviceMethod = "ListAppearance";
			string[] argumentTag = {
				"session",
				"bucket",
				"gender",
				"body part"
			};
			LogMessage(LogType.Log, serviceMethod, GetLogMessage(argumentTag), session, bucket,
						gender, bodyPart);

			// generate data
			WWWForm form = new WWWForm();
			form.AddField("session", session);
			form.AddField("bucket", bucket.GetStringValue());
			// Gender is sent as its single character value, converted to a string.
			form.AddField("gender", gender.GetCharValue().ToString());
			form.AddField("bodyPart", bodyPart.GetStringValue());

			WWW request = CreateRequest("listappearance", form);

			// timestamp
			float timestamp = Time.realtimeSinceStartup;

			// Suspends the coroutine until the request finishes, so the timestamp above measures
			// the whole network wait.
			yield return request;
			// Elapsed time uses real time, which ignores Time.timeScale; for example, a start at
			// 12.5 and completion at 13.75 logs 1.25 seconds.
			LogMessage(LogType.Log, serviceMethod,
						GetLogMessage(argumentTag, "({0} seconds) ", 1), (Time.realtimeSinceStartup -
							timestamp), session, bucket, gender, bodyPart);

			string response = null;
			string failMessage = GetLogMessage(argumentTag, "Fail with ", 0);
			// If no usable response data is extracted, a warning is logged and the coroutine stops
			// without notifying listeners.
			if (!ExtractResponseData(request, out response)) {
				LogMessage(LogType.Warning, serviceMethod, failMessage, session, bucket, gender, bodyPart);
				yield break;
			}

			try {
				// The group wrapper header and the nested asset header let the mapper unwrap the
				// group and each entry in its asset list.
				AssetGroupDomain assetGroup =
					DomainMapper.ParseObject<AssetGroupDomain>(response,
						HEADER_DOMAIN_ASSET_GROUP,
						HEADER_NESTED_ASSET_GROUP);
				// This constructor sets the action to LIST_APPEARANCE and leaves type as UNKNOWN.
				OnServerEvent(new AssetEventArgs(gender, bodyPart, assetGroup));
			} catch (DomainException e) {
				// A parse failure is only logged, so listeners receive nothing for this call.
				LogException(e, serviceMethod, failMessage, session, bucket, gender, bodyPart);
			}
		}

		/// <summary>
		/// List of studio asset.
		/// </summary>
		/// <param name="session">The session id.</param>
		/// <param name="bucket">The target bucket.</param>
		/// <param name="type">The product type.</param>
		/// <returns></returns>
		public IEnumerator ListStudioItem(string session, AssetBucket bucket, ProductType type) {
			string serviceMethod = "ListStudioItem";
			string[] argumentTag = {
				"session",
				"bucket",
				"type"
			};
			LogMessage(LogType.Log, serviceMethod, GetLogMessage(argumentTag), session, bucket,
						type);

			// generate data
			WWWForm form = new WWWForm();
			form.AddField("session", session);
			form.AddField("bucket", bucket.GetStringValue());
			form.AddField("type", type.GetStringValue());

			WWW request = CreateRequest("liststudioitem", form);

			// timestamp
			float timestamp = Time.realtimeSinceStartup;

			yield return request;
			LogMessage(LogType.Log, serviceMethod,
						GetLogMessage(argumentTag, "({0} seconds) ", 1), (Time.realtimeSinceStartup -
							timestamp), session, bucket, type);

			string response = null;
			string failMessage = GetLogMessage(argumentTag, "Fail with ", 0);
			if (!ExtractResponseData(request, out response)) {
				LogMessage(LogType.Warning, serviceMethod, failMessage, session, bucket, type);
				yield break;
			}

			try {
				AssetGroupDomain assetGroup =
					DomainMapper.ParseObject<AssetGroupDomain>(response,
						HEADER_DOMAIN_ASSET_GROUP,
						HEADER_NESTED_ASSET_GROUP);
				// This constructor sets the action to LIST_STUDIO_ITEM, so gender and body part
				// stay UNKNOWN in the event.
				OnServerEvent(new AssetEventArgs(type, assetGroup));
			} catch (DomainException e) {
				LogException(e, serviceMethod, failMessage, session, bucket, type);
			}
		}
		#endregion list method
	}
}
