/*
 * Carries a task log string, a long value and a TaskStatus; TaskServer.SaveProgress serializes
 * lists of these.
 */
using Drarevio.PlanetGroove.Common.Constant;
using Drarevio.PlanetGroove.Common.Data;

namespace Drarevio.PlanetGroove.Plugin.Data
{
	public class TaskData : ServerData
	{
		public string taskLog {
			get;
			set;
		}

		public long value {
			get;
			set;
		}

		public TaskStatus status {
			get;
			set;
		}
	}
}
