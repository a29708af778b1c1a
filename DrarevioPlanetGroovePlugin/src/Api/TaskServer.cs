/*
 * Sends task requests for a player session to the "Player/Task" service and reports each reply as
 * a task event. Each public method is a coroutine: it builds a form, creates the request through
 * the base class, yields until the response is in, and logs the elapsed time. It then parses the
 * JSON into a TaskChangeDomain and passes it to OnServerEvent tagged with an action. Empty
 * replies, parse errors and conversion errors are only logged, so callers learn of success only
 * through the event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Drarevio.Domain.Mapper;
using Drarevio.PlanetGroove.Common.Data;
using Drarevio.PlanetGroove.Plugin.Common;
using Drarevio.PlanetGroove.Plugin.Data;
using Drarevio.PlanetGroove.Plugin.Domain;
using Drarevio.PlanetGroove.Plugin.Event;

namespace Drarevio.PlanetGroove.Plugin.Api
{
	public class TaskServer : DomainServer
	{
		private const string SERVICE_NAME = "Player/Task";

		/// <summary>
		/// The constructor is protected, so only derived types can call it; it always binds the
		/// server to SERVICE_NAME.
		/// </summary>
		protected TaskServer(string host, int port) : base(host, port, SERVICE_NAME)
		{
		}

		/// <summary>
		/// Must be driven as a Unity coroutine, because the work after "yield return www" only runs
		/// once the request finishes; a successful reply raises a CHECK event and nothing is
		/// returned to the caller.
		/// </summary>
		public IEnumerator Check(string session)
		{
			string logSource = "Check";
			string[] propertyNameList = new string[] { "session" };
			LogMessage(LogType.Log, logSource, GetLogMessage(propertyNameList, null, 0), session);
			WWWForm form = new WWWForm();
			form.AddField("session", session);
			WWW www = CreateRequest("check", form);
			// realtimeSinceStartup is not affected by Time.timeScale, so the logged duration stays
			// wall-clock time even when the game is paused or slowed.
			float startTime = Time.realtimeSinceStartup;
			yield return www;
			LogMessage(LogType.Log, logSource, GetLogMessage(propertyNameList, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session);
			string json = null;
			string faultLog = GetLogMessage(propertyNameList, "Fail with ", 0);
			// When no response data can be extracted, no event is raised and only a warning is
			// logged.
			if(ExtractResponseData(www, out json)) {
				try {
					// A DomainException from parsing is caught below, so a malformed reply ends
					// the coroutine quietly after logging instead of stopping it with an
					// exception.
					TaskChangeDomain taskChange = DomainMapper.ParseObject<TaskChangeDomain>(json, "{\"TaskChangeWrapper\":", HEADER_NESTED_DOMAIN_TASK_CHANGE);
					OnServerEvent(new TaskEventArgs(TaskEventArgs.Actions.CHECK, taskChange));
				}
				catch(DomainException de) {
					LogException(de, logSource, faultLog, session);
				}
			}
			else {
				LogMessage(LogType.Warning, logSource, faultLog, session);
			}
		}

		/// <summary>
		/// Serializes the task list before any request is made; the request goes out only if that
		/// conversion produced a non-empty string.
		/// </summary>
		public IEnumerator SaveProgress(string session, IList<TaskData> taskList)
		{
			string logSource = "SaveProgress";
			string[] propertyNameList = new string[] { "session", "task list" };
			string taskDataList = null;
			try {
				// If ToJsonList throws, taskDataList stays null, and the check below then skips
				// the request entirely.
				taskDataList = DomainMapper.ToJsonList(taskList, "{\"TaskData\":", null);
				LogMessage(LogType.Log, logSource, GetLogMessage(propertyNameList, null, 0), session, ServerData.ToString(taskList));
			}
			catch(DomainException de) {
				LogException(de, logSource, GetLogMessage(propertyNameList, "Conversion error with ", 0), session, ServerData.ToString(taskList));
			}
			// This guard also skips the request when the conversion returns an empty string, so no
			// empty taskDataList field is ever posted.
			if(!String.IsNullOrEmpty(taskDataList)) {
				WWWForm form = new WWWForm();
				form.AddField("session", session);
				form.AddField("taskDataList", taskDataList);
				WWW www = CreateRequest("saveprogress", form);
				float startTime = Time.realtimeSinceStartup;
				yield return www;
				// Logs the session and the full task list along with the elapsed seconds, matching
				// the arguments logged before the request.
				LogMessage(LogType.Log, logSource, GetLogMessage(propertyNameList, "({0} seconds) ", 1), Time.realtimeSinceStartup - startTime, session, ServerData.ToString(taskList));
				string json = null;
				string faultLog = GetLogMessage(propertyNameList, "Fail with ", 0);
				if(ExtractResponseData(www, out json)) {
					try {
						TaskChangeDomain taskChange = DomainMapper.ParseObject<TaskChangeDomain>(json, "{\"TaskChangeWrapper\":", HEADER_NESTED_DOMAIN_TASK_CHANGE);
						// On success the parsed change is raised as SAVE_PROGRESS, so listeners
						// can tell it apart from a CHECK reply.
						OnServerEvent(new TaskEventArgs(TaskEventArgs.Actions.SAVE_PROGRESS, taskChange));
					}
					catch(DomainException de) {
						LogException(de, logSource, faultLog, session, ServerData.ToString(taskList));
					}
				}
				else {
					LogMessage(LogType.Warning, logSource, faultLog, session, ServerData.ToString(taskList));
				}
			}
		}
	}
}
