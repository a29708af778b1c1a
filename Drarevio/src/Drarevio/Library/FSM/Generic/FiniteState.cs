/*
 * Base class for one state of a machine: it stores its ID, a map from transition event to next
 * state ID, and an IsActive flag that subclasses maintain. The machine queries the state through
 * TryGetTransition when an event arrives. A hit records the next ID and deactivates the state, so
 * further events are refused until the state is entered again.
 */
using System.Collections;
using System.Collections.Generic;
using Drarevio.Library.Debug;

namespace Drarevio.Library.FSM.Generic
{
	public abstract class FiniteState<TypeStateID, TypeTransitionEventID> : IStateAction
		where TypeStateID : System.IComparable
        where TypeTransitionEventID : System.IComparable
	{
		public enum Stage
		{
			Enter, Update, Leave,
		}

		public FiniteState()
		{
			InternalInitialize();
		}

		public FiniteState(TypeStateID stateID)
		{
			Initialize(stateID);
		}


        /// <summary>
        /// Holds one target per event. InternalInitialize creates it and ClearTransitionMap sets it
        /// to null, so after Deinitialize the transition calls need Initialize again.
        /// </summary>
        protected Dictionary<TypeTransitionEventID, TypeStateID> TransitionMap { get; set; }

		/// <summary>
		/// Read by the machine's run loop: true runs UpdateState once per visit, false repeats it
		/// every fixed update.
		/// </summary>
		public bool IsOnetimeUpdate { get; set; }
		public Stage CurrentStage { get; protected set; }
		public TypeStateID PreviousStateID { get; set; }
		public TypeStateID StateID { get; protected set; }
		public TypeStateID NextStateID { get; protected set; }
		public string StateName { get { return StateID.ToString(); } }
        /// <summary>
        /// NOTE : As a automata, maintain its own state
        /// </summary>
		/// <value><c>true</c> if is active; otherwise, <c>false</c>.</value>
		public abstract bool IsActive { get; protected set; }

		public abstract IEnumerator UpdateState();
		public abstract IEnumerator EnterState();
		public abstract IEnumerator LeaveState();

        private static IEnumerator Void() { yield return null; }


        protected void ClearTransitionMap()
        {
            if (TransitionMap != null)
            {
                TransitionMap.Clear();
                TransitionMap = null;
            }
        }

		public void AddTransition(TypeTransitionEventID eventID, TypeStateID nextStateID)
		{
			// A duplicate event keeps its first target, and the new one is ignored.
			if ( TransitionMap.ContainsKey(eventID) == false )
			{
				TransitionMap.Add(eventID, nextStateID);
			}
		}

		public void RemoveTransition(TypeTransitionEventID eventID)
		{
			if (TransitionMap.ContainsKey(eventID))
			{
				TransitionMap.Remove(eventID);
			}
		}

		public bool HasTransition(TypeTransitionEventID eventID)
		{
			return TransitionMap.ContainsKey(eventID);
		}

		public bool TryGetTransition(TypeTransitionEventID eventID, out TypeStateID nextStateID)
		{
			bool hasTransition = false;

			if ( HasTransition(eventID) && TransitionMap.TryGetValue(eventID, out nextStateID) )
			{
				hasTransition = true;
				NextStateID = nextStateID;

				// Deactivating here makes the machine's InputEvent reject any further event until
				// the state is entered again.
				IsActive = false;
				return hasTransition;
			}

			if ( hasTransition == false )
			{
				DrarevioDebug.LogError( string.Format("No transition exist {0} in {1}", eventID.ToString(), this.StateID) );
			}

			nextStateID = default(TypeStateID);
			return hasTransition;
		}

		/// <summary>
		/// Unlike TryGetTransition, this lookup has no side effects: it does no logging and does
		/// not change NextStateID or IsActive. A miss returns default.
		/// </summary>
		public TypeStateID GetNextStateID(TypeTransitionEventID eventID)
		{
			TypeStateID stateID;
			if ( HasTransition(eventID) && TransitionMap.TryGetValue(eventID, out stateID) )
			{
				return stateID;
			}

			stateID = default(TypeStateID);

			return stateID;
		}

        protected void InternalInitialize()
        {
            IsActive = false;

            if (TransitionMap == null)
                TransitionMap = new Dictionary<TypeTransitionEventID, TypeStateID>();
        }

		public virtual void Initialize(TypeStateID stateID)
		{
			StateID = stateID;
            InternalInitialize();
		}

		public virtual void Deinitialize()
		{
            ClearTransitionMap();

            StateID = default(TypeStateID);
            IsActive = false;
		}
	}
}
