/*
 * Generic state machine driven by coroutines. States are registered by ID in a map and one is
 * chosen as the initial state. StartFSM runs a loop on a caller-supplied MonoBehaviour that enters
 * the current state, updates it until InputEvent records a transition, leaves it and moves to the
 * recorded next state. InputEvent and the loop share HasTransitionTriggered and NextStateID, and
 * the loop ends when the next ID is not in the map. States must be added before StartFSM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Drarevio.Library.Debug;
using UnityEngine;

namespace Drarevio.Library.FSM.Generic
{
	public abstract class FiniteStateMachine<TypeState, TypeStateID, TypeTransitionEventID>
		where TypeState : FiniteState<TypeStateID, TypeTransitionEventID>
		where TypeStateID : IComparable
		where TypeTransitionEventID : IComparable
	{
		public FiniteStateMachine()
		{
			IsInitialized = false;
		}

		public FiniteStateMachine(TypeState initialState) : this()
		{
			Initialize( initialState );
		}

		/// <summary>
		/// Runs the loop and each state step the loop starts; StartFSM sets it.
		/// </summary>
		protected MonoBehaviour CoroutineInstantiator;
		public Type ComponentType { get; protected set; }
		public bool IsInitialized { get; private set; }
        public int StateCount { get { return this.StateMap.Count; } }
        /// <summary>
        /// State list helps to comprehend the FSM
        /// </summary>
        protected Dictionary<TypeStateID, TypeState> StateMap { get; set; }
		public TypeState InitialState { get; protected set; }
		public IStateAction CurrentStateAction { get { return CurrentState as IStateAction; } }
		public TypeTransitionEventID CurrentTransitionID { get; protected set; }
		public TypeState PreviousState { get; protected set; }
		public TypeStateID PreviousStateID { get { return PreviousState.StateID; } }
		public TypeState CurrentState { get; protected set; }
		public TypeStateID CurentStateID { get { return CurrentState.StateID; } }
        protected bool HasTransitionTriggered { get; set; }
        protected TypeStateID NextStateID { get; set; }



		public virtual void Initialize()
		{
			// Falls back to the first entry the map enumerates; with no states added this passes
			// null and nothing happens.
			Initialize( GetFirstState() );
		}

		public virtual void Initialize(TypeState initialState)
		{
			// Once an initial state is set, later calls never replace it; with no state to start
			// from, the machine stays uninitialized.
			if( ( IsInitialized == true ) || ( initialState == null ) ) return;

			AddState(initialState, true);
		}

		public virtual void Deinitialize()
		{
			CurrentState = null;

            if (StateMap != null)
            {
                foreach (KeyValuePair<TypeStateID, TypeState> iter in StateMap)
                {
                    iter.Value.Deinitialize();
                }

                StateMap.Clear();
                StateMap = null;
            }
		}


        private TypeState GetFirstState()
		{
            TypeState initState = null;

            if ((StateMap != null) && ( StateMap.Count > 0 ))
            {
                IEnumerator<TypeState> iter = StateMap.Values.GetEnumerator();
                if (iter != null)
                {
                    if (iter.MoveNext())
                        initState = iter.Current;
                }
            }

            return initState;
		}

		public void AddState(TypeState stateInstance, bool isInitialState)
		{
			if (StateMap == null)
			{
				StateMap = new Dictionary<TypeStateID, TypeState>();
			}

			// Add throws ArgumentException for an ID that is already present, and the catch then
			// replaces the stored state, so the last state added with an ID wins.
			try
			{
				// 已经存在时，会报参数异常
				StateMap.Add(stateInstance.StateID, stateInstance);
			}
			catch (System.ArgumentException)
			{
				// 已经存在时，覆盖原来的状态
				StateMap[stateInstance.StateID] = stateInstance;
			}
			finally
			{
				// Placed in finally so the initial-state mark applies whether the state was new or
				// replaced; unlike Initialize(state), it overrides an earlier initial state.
				if( isInitialState == true )
				{
					InitialState = stateInstance;
					IsInitialized = true;
				}
			}
		}

		public void AddState(TypeState stateInstance)
		{
			AddState(stateInstance, false);
		}

		public void RemoveState(TypeState stateInstance)
		{
			// Swallows the NullReferenceException raised when no state was ever added or
			// stateInstance is null; a null ID is only logged.
			try
			{
                StateMap.Remove(stateInstance.StateID);
			}
			catch (System.NullReferenceException)
			{
                // This exception is expected. No need to take action
			}
			catch (System.ArgumentNullException)
			{
                DrarevioDebug.LogError(string.Format("{0} is null", stateInstance.StateID) );
			}

		}


		public bool GetState(TypeStateID stateID, out TypeState state)
		{
			bool res = false;

			// StateMap is created by the first AddState, so calling this before any state is added
			// throws.
			if (StateMap.TryGetValue(stateID, out state))
			{
				res = true;
			}
			else
			{
				state = null;
			}

			return res;
		}


		public virtual void StartFSM(MonoBehaviour coroutineInstantiator)
		{
            // Without an initial state the first enumerated state is used; with no states at all
            // the machine does not start.
            if( (IsInitialized == false) || (InitialState == null) )
            {
                InitialState = GetFirstState();

                if (InitialState == null)
                    return;
            }

			CoroutineInstantiator = coroutineInstantiator;
			CoroutineInstantiator.StartCoroutine( RunFSM() );
		}

		protected virtual IEnumerator RunFSM()
		{
			CurrentState = InitialState;

			while(true)
			{
				// Runtime State Enter
				yield return CoroutineInstantiator.StartCoroutine( CurrentStateAction.EnterState() );

				// Runtime State
				HasTransitionTriggered = false;

				// The flag is reset just before this branch. A one-time state updates once and
				// then only waits, checking each fixed update for a transition.
				if (CurrentStateAction.IsOnetimeUpdate)
				{
					yield return CoroutineInstantiator.StartCoroutine( CurrentStateAction.UpdateState() );

					while (true)
					{
						if (HasTransitionTriggered == true)
							break;

						// Sustainble Update
						yield return new WaitForFixedUpdate();
					}
				}
				else
				{
					// Each pass runs a full UpdateState and then a fixed update, so a transition
					// is noticed only once the running update finishes.
					while (true)
					{
						if (HasTransitionTriggered == true)
							break;

						// Sustainble & Fast Update
						yield return CoroutineInstantiator.StartCoroutine(CurrentStateAction.UpdateState());

						yield return new WaitForFixedUpdate();
					}
				}

				// Runtime State Leave
				yield return CoroutineInstantiator.StartCoroutine( CurrentStateAction.LeaveState() );

				// Runtime State Transition from one state to another; or just finish
				yield return new WaitForFixedUpdate();

				// False when NextStateID names no registered state; the loop then stops with the
				// state already left.
				bool isTransitionSuccess = SetTransition();
                if (isTransitionSuccess == false)
                {
                    yield break;
                }
			}
		}

		protected virtual bool SetTransition()
		{
            TypeState state;
            if ( StateMap.TryGetValue(NextStateID, out state) )
            {
                // PreviousState must be set before the next line, which reads PreviousStateID from
                // it.
                this.PreviousState = this.CurrentState;
                this.CurrentState = state;

                this.CurrentState.PreviousStateID = this.PreviousStateID;

                return true;
            }

            return false;
		}

		public virtual bool InputEvent(TypeTransitionEventID eventID)
		{
			// Events are refused before the loop sets CurrentState and while the current state is
			// inactive, which after a successful event lasts until that state is entered again.
			if ((CurrentState == null) || (CurrentState.IsActive == false) || (CurrentState == default(TypeState)))
			{
				return false;
			}

            // Determine the next state
            TypeStateID nextStateID;
            this.HasTransitionTriggered = CurrentState.TryGetTransition(eventID, out nextStateID);
            if (this.HasTransitionTriggered == true)
            {
                this.NextStateID = nextStateID;
                this.CurrentTransitionID = eventID;
            }

            return HasTransitionTriggered;
		}




	}

}
