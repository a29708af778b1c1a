using System.Collections;
using UnityEngine;

namespace Drarevio.Library.FSM.Concrete
{
	/// <summary>
	/// The owner of a FiniteStateObject: it names the state, lends its MonoBehaviour for the
	/// coroutines and does the work of each stage.
	/// </summary>
	public interface IFiniteStateObject
	{
		string StateID { get; }
		FiniteStateObject StateObject { get; set; }
		MonoBehaviour MonoInstance { get; }

		IEnumerator OnEnter(string stateID, float enterTime);
		IEnumerator OnUpdate(string stateID, float deltaTime, float elapsedTime);
		IEnumerator OnLeave(string stateID, float leaveTime);
	}
}
