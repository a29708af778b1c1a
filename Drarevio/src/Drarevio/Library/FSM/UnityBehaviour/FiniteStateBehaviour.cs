/*
 * Acts as one Unity component state of a coroutine-driven machine. InternalInitialize fills
 * _transitionMap from TransitionList and chains each ExternalTaskList entry's DoUpdateTask onto
 * _delegateExternalTasks. The machine then awaits EnterState, calls UpdateState repeatedly and
 * awaits LeaveState. EnterState sets IsActive, and the out-parameter HasTransition clears it on a
 * matching event, so events count only between entering and the first matched event. Deinitialize
 * empties the map and the task list and resets the delegate to Void.
 */
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;


namespace Drarevio.Library.FSM.UnityBehaviour
{
    /// <summary>
    /// A state component whose transitions come from TransitionEvent components listed in
    /// TransitionList.
    /// </summary>
    public abstract class FiniteStateBehaviour<TypeStateID, TypeTransitionEventID, TypeTransitionEvent> : MonoBehaviour, IStateAction
        where TypeStateID : System.IComparable
        where TypeTransitionEventID : System.IComparable
        where TypeTransitionEvent : FiniteStateTransitionBehaviour<TypeStateID, TypeTransitionEventID>
    {
        /// <summary>
        /// Holds one target per event ID because AddTransition never overwrites, so the first
        /// TransitionList entry for an event decides the target.
        /// </summary>
        protected Dictionary<TypeTransitionEventID, TypeStateID> _transitionMap = new Dictionary<TypeTransitionEventID, TypeStateID>();
        
        public TypeStateID StateID;
        public List<TypeTransitionEvent> TransitionList;
        /// <summary>
        /// InternalInitialize chains each entry's DoUpdateTask into _delegateExternalTasks, and
        /// UpdateState starts it.
        /// </summary>
        public List<IStateUpdate> ExternalTaskList;
        
        /// <summary>
        /// The Conditional attribute drops every call to this method from builds without the
        /// UNITY_EDITOR symbol, so players never rebuild the list at runtime.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        public void ResetTransitionList()
        {
            if (TransitionList == null)
            {
                TransitionList = new List<TypeTransitionEvent>();
            }

            TransitionList.Clear();
            // Includes components on this object itself as well as on children.
            TransitionList.AddRange(this.gameObject.GetComponentsInChildren<TypeTransitionEvent>());
        }

        public bool IsOnetimeUpdate { get; set; }
        /// <summary>
        /// NOTE : As a automata, maintain its own state
        /// </summary>
        /// <value><c>true</c> if is active; otherwise, <c>false</c>.</value>
        public bool IsActive { get; protected set; }
        public string StateName { get { return StateID.ToString(); } }
        public int InstanceID { get; private set; }

        /// <summary>
        /// Starts as Void so GetInvocationList in UpdateState always returns at least one entry;
        /// added tasks run after Void.
        /// </summary>
        protected System.Func<IEnumerator> _delegateExternalTasks = Void;
        private static IEnumerator Void() { yield return null; }

        protected void BuildTransitionMapFromPublicList()
        {
            foreach (TypeTransitionEvent transitionEvent in TransitionList)
            {
                // Throws if TransitionList is null; duplicates by event keep the first.
                AddTransition(transitionEvent.TransitionEventID, transitionEvent.NextStateID);
            }
        }

        protected void ClearTransitionMap()
        {
            _transitionMap.Clear();
        }

        public void AddTransition(TypeTransitionEventID eventID, TypeStateID nextStateID)
        {
            if (_transitionMap.ContainsKey(eventID) == false)
            {
                _transitionMap.Add(eventID, nextStateID);
            }
        }

        /// <summary>
        /// nextStateID is unused; the event key alone selects the removal.
        /// </summary>
        public void RemoveTransition(TypeTransitionEventID eventID, TypeStateID nextStateID)
        {
            if (_transitionMap.ContainsKey(eventID))
            {
                _transitionMap.Remove(eventID);
            }
        }

        public bool HasTransition(TypeTransitionEventID eventID)
        {
            return _transitionMap.ContainsKey(eventID);
        }

        public bool HasTransition(TypeTransitionEventID eventID, out TypeStateID nextStateID)
        {
            bool hasTransition = false;

            if (HasTransition(eventID) && _transitionMap.TryGetValue(eventID, out nextStateID))
            {
                hasTransition = true;

                // As in the generic state, a found transition deactivates the state so it refuses
                // further events.
                IsActive = false;
            }
            else
            {
                nextStateID = default( TypeStateID );
            }

            return hasTransition;
        }

        /// <summary>
        /// Unlike the out-parameter HasTransition, this lookup leaves IsActive untouched, and an
        /// unknown event yields default, for example 0 for an int ID.
        /// </summary>
        public TypeStateID GetNextStateID(TypeTransitionEventID eventID)
        {
            TypeStateID stateID;
            if (HasTransition(eventID) && _transitionMap.TryGetValue(eventID, out stateID))
            {
                return stateID;
            }

            stateID = default( TypeStateID );

            return stateID;
        }


        protected void InternalInitialize()
        {
            BuildTransitionMapFromPublicList();

            // Each call adds the tasks again, so calling Initialize twice runs every task twice
            // per update.
            if( ( ExternalTaskList != null ) && ( ExternalTaskList.Count > 0 ) )
            {
                foreach( var iter in ExternalTaskList )
                {
                    _delegateExternalTasks += iter.DoUpdateTask;
                }
            }
        }
        
        virtual public void Initialize()
        {
            InternalInitialize();
        }

        virtual public void Initialize(int instanceId)
        {
            // InstanceID is set only by this overload; the parameterless Initialize leaves it at
            // its current value, 0 if never set.
            InstanceID = instanceId;
            InternalInitialize();
        }

        virtual public void Deinitialize()
        {
            ClearTransitionMap();

            IsActive = false;
            
            if ((ExternalTaskList != null) && (ExternalTaskList.Count > 0))
            {
                foreach ( IStateUpdate iter in ExternalTaskList )
                {
                    // Each removal takes out one matching entry, so tasks added twice by a
                    // repeated Initialize leave one copy behind until the reset below.
                    _delegateExternalTasks -= iter.DoUpdateTask;
                }
            }

            if (ExternalTaskList != null)
            {
                ExternalTaskList.Clear();
            }
            ExternalTaskList = null;
            // Reassigning Void drops any delegate still chained, restoring the single-entry
            // starting state.
            _delegateExternalTasks = Void;
        }

        virtual public IEnumerator UpdateState()
        {
            // Plug-in external update
            foreach (System.Func<IEnumerator> task in _delegateExternalTasks.GetInvocationList())
            {
                // Each task is started as its own coroutine and not awaited, so it may keep
                // running after UpdateState finishes and overlap the next update.
                StartCoroutine(task());
            }

            // Do job
            yield return null;
        }

        virtual public IEnumerator EnterState()
        {
            // The machine's InputEvent refuses events while this is false, so overrides should
            // keep this assignment.
            IsActive = true;

            // Do job
            yield return null;
        }

        virtual public IEnumerator LeaveState()
        {
            // Clears IsActive so no event is accepted between leaving and the next EnterState.
            IsActive = false;

            // Do job
            yield return null;
        }
    }
}
