/*
 * MonoBehaviour version of the state machine, whose states are components. An editor-only helper
 * gathers child state components into StateList, and Initialize initializes each one and maps it
 * by ID. StartFSM then runs, on this component, a loop that enters a state, updates it repeatedly,
 * leaves it and switches to the next state. InputEvent records the next ID and raises the flag the
 * loop checks after each update; the loop ends when that ID has no mapped state. Initialize must
 * run before StartFSM, since the loop uses CurrentState at once.
 */
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;

namespace Drarevio.Library.FSM.UnityBehaviour
{
	public abstract class FiniteStateMachineBehaviour<TypeState, TypeStateID, TypeTransitionEvent, TypeTransitionEventID> : MonoBehaviour
        where TypeState : FiniteStateBehaviour<TypeStateID, TypeTransitionEventID, TypeTransitionEvent>
        where TypeStateID : System.IComparable
        where TypeTransitionEvent : FiniteStateTransitionBehaviour<TypeStateID, TypeTransitionEventID>
        where TypeTransitionEventID : System.IComparable
    {
        /// <summary>
        /// Filled by Initialize; Deinitialize empties it but leaves StateList, so Initialize can
        /// rebuild it.
        /// </summary>
        protected Dictionary<TypeStateID, TypeState> _stateMap = new Dictionary<TypeStateID, TypeState>();

        public List<TypeState> StateList;
        public TypeState InitialState;

        public System.Type ComponentType { get; private set; }
        
        /// <summary>
        /// The Conditional attribute drops calls to this method from builds without UNITY_EDITOR
        /// defined.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public void ResetStateList()
        {
            if (StateList == null)
            {
                StateList = new List<TypeState>();
            }

            StateList.Clear();
            // Includes components on this GameObject itself as well as on its children.
            StateList.AddRange(this.gameObject.GetComponentsInChildren<TypeState>());
        }

        // Not serialized -- valid for only interim
        public IStateAction CurrentStateAction { get { return CurrentState as IStateAction; } }
        public TypeState CurrentState { get; private set; }
        public TypeStateID CurentStateID { get { return CurrentState.StateID; } }
        protected bool HasTransitionTriggered { get; set; }
        protected TypeStateID NextStateID { get; set; }
        public int InstanceID { get; private set; }


        /// <summary>
        /// Auto collecter all states 
        /// </summary>
        virtual public void Initialize()
        {
            foreach (TypeState state in StateList)
            {
                state.Initialize();

                // For a repeated ID the first state in StateList is kept in the map, though every
                // state still gets Initialize.
                if (_stateMap.ContainsKey(state.StateID) == false)
                {
                    // ** Map is easy to get ID
                    _stateMap.Add(state.StateID, state);
                }
            }

            if( InitialState != null )
            {
                CurrentState = InitialState;
            }
            else
            {
                // With no InitialState the first list entry is used; an empty StateList throws
                // here.
                CurrentState = StateList[ 0 ];
            }
        }

        virtual public void Deinitialize()
        {
            CurrentState = null;

            foreach (KeyValuePair<TypeStateID, TypeState> iter in _stateMap)
            {
                iter.Value.Deinitialize();
            }

            _stateMap.Clear();
        }

        virtual public void StartFSM()
        {
            StartCoroutine(RunFSM());
        }

        /// <summary>
        /// C# does not includ macro-name option
        /// "CurrentStateAction.EnterState()" means calling an interface of current state from FSM
        /// 
        /// not aware of any user-inputs. everything works as automata does.
        /// </summary>
        /// <returns></returns>
        protected virtual IEnumerator RunFSM()
        {
            while (true)
            {
                // Runtime State Enter
                yield return StartCoroutine(CurrentStateAction.EnterState());

                // Runtime State
                HasTransitionTriggered = false;

                // Each pass runs a whole UpdateState, then waits for the end of the frame before
                // checking the flag again; there is no one-time update mode here.
                while (HasTransitionTriggered == false)
                {
                    // Sustainble Update
                    yield return StartCoroutine(CurrentStateAction.UpdateState());

                    yield return new WaitForEndOfFrame();
                }

                // Runtime State Leave
                yield return StartCoroutine(CurrentStateAction.LeaveState());

                // Runtime State Transition from one state to another; or just finish
                yield return new WaitForEndOfFrame();

                bool isTransitionSuccess = SetTransition();
                if (isTransitionSuccess == false)
                {
                    // Stops when NextStateID has no mapped state, after the current state has
                    // already left.
                    yield break;
                }
            }
        }

        protected virtual bool SetTransition()
        {
            // WARNING === no validation to tell the state is still active or not
            TypeState nextState;
            if ( _stateMap.TryGetValue(NextStateID, out nextState) )
            {
                // No previous state is recorded here, unlike the generic machine.
                CurrentState = nextState;

                return true;
            }

            return false;
        }

		/// <summary>
		/// FSM Core special algorithm
		/// </summary>
		/// <param name="eventID"></param>
		/// <returns></returns>
		public virtual bool InputEvent(TypeTransitionEventID eventID)
        {
            bool isTransitionTriggered = false;

            // No event is accepted before Initialize sets CurrentState, or while that state
            // reports itself inactive.
            if ((CurrentState == null) || (CurrentState.IsActive == false) || (CurrentState == default(TypeState)))
            {
                return isTransitionTriggered;
            }

            // Determine the next state
            TypeStateID nextStateID;
            this.HasTransitionTriggered = CurrentState.HasTransition(eventID, out nextStateID);
            if (this.HasTransitionTriggered == true)
            {
                this.NextStateID = nextStateID;
            }

            return HasTransitionTriggered;
        }

	}
}
