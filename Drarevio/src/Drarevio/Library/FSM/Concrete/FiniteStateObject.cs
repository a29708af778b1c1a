/*
 * Adapts an IFiniteStateObject owner to the string-keyed FiniteState. The constructor links the
 * state and its owner both ways and borrows the owner's MonoBehaviour. Each Enter, Update and
 * Leave step records timing from Time.realtimeSinceStartup, then runs the owner's matching
 * coroutine on that MonoBehaviour and waits for it. FSMUtility turns enum values into member names
 * so that enum-keyed callers can reach the string-keyed transitions and states.
 */
using System.Collections;
using Drarevio.Library.FSM.Generic;
using UnityEngine;


namespace Drarevio.Library.FSM.Concrete
{
	public sealed class FiniteStateObject : FiniteState<string, string>
	{
		public FiniteStateObject(IFiniteStateObject owner) : base(owner.StateID)
		{
			StateOwner = owner;
			StateOwner.StateObject = this;
			this.MonoInstance = StateOwner.MonoInstance;
		}

		public float EnterTime { get; private set; }
		public float ElapsedTime { get; private set; }
		public float UpdateDetlaTime { get; private set; }
		public float LeaveTime { get; private set; }

		public override bool IsActive { get; protected set; }
		private MonoBehaviour MonoInstance { get; set; }
		public IFiniteStateObject StateOwner { get; private set; }

		public void Dispose(IFiniteStateObject owner)
		{
			StateOwner.StateObject = null;
			StateOwner = null;
			MonoInstance = null;
		}

		public IStateAction ActionInterface { get { return this; } }

		public override IEnumerator UpdateState()
		{
			CurrentStage = Stage.Update;
			// Delta is how much elapsed time grew since the previous update: entering at 10.0 and
			// updating at 10.5 and then 10.8 gives deltas of 0.5 and 0.3 and elapsed times of 0.5
			// and 0.8.
			UpdateDetlaTime = (Time.realtimeSinceStartup - EnterTime) - ElapsedTime;
			ElapsedTime = Time.realtimeSinceStartup - EnterTime;

			yield return MonoInstance.StartCoroutine( StateOwner.OnUpdate(StateID, UpdateDetlaTime, ElapsedTime) );
		}


		public override IEnumerator EnterState()
		{
			CurrentStage = Stage.Enter;
			float startupTime = Time.realtimeSinceStartup;
			EnterTime = startupTime;
			UpdateDetlaTime = startupTime;
			ElapsedTime = 0f;
			// IsActive must be true for the machine's InputEvent to accept events for this state;
			// LeaveState clears it.
			IsActive = true;
			yield return MonoInstance.StartCoroutine( StateOwner.OnEnter(StateID, EnterTime) );
		}

		public override IEnumerator LeaveState()
		{
			CurrentStage = Stage.Leave;
			LeaveTime = Time.realtimeSinceStartup;
			ElapsedTime = LeaveTime - EnterTime;
			IsActive = false;
			yield return MonoInstance.StartCoroutine( StateOwner.OnLeave(StateID, LeaveTime) );
		}
	}





	public static class FSMUtility
	{
		/// <summary>
		/// ** WARNING **** Do not use with Runtime-loop
		/// </summary>
		public static void AddTransition<TypeTransitionEvent, TypeStateID>(IFiniteStateObject stateOwner, TypeTransitionEvent eventID, TypeStateID nextStateID)
			where TypeTransitionEvent : struct
        	where TypeStateID : struct
		{
			// Enum.GetName gives null for a value that is not a named member, and the string-keyed
			// transition dictionary throws ArgumentNullException on a null key.
			string eventName = System.Enum.GetName(typeof(TypeTransitionEvent), eventID);
			string stateName = System.Enum.GetName(typeof(TypeStateID), nextStateID );
			stateOwner.StateObject.AddTransition(eventName, stateName);
		}

		public static void RemoveTransition<TypeTransitionEvent>(IFiniteStateObject stateOwner, TypeTransitionEvent eventID)
		{
			string eventName = System.Enum.GetName(typeof(TypeTransitionEvent), eventID);
			stateOwner.StateObject.RemoveTransition(eventName);
		}

		/// <summary>
		/// ** WARNING **** Use with caution, Performance is cost
		/// </summary>
		public static FiniteStateObject GetStateObject<TypeStateID>(FiniteStateMachineObject FSM, TypeStateID stateID)
			where TypeStateID : struct
		{
			FiniteStateObject state;
			// Yields null when no state is registered under the enum member's name.
			if (FSM.GetState(System.Enum.GetName(typeof(TypeStateID), stateID), out state) == false)
			{
				state = null;
			}
			return state;
		}
	}

}
