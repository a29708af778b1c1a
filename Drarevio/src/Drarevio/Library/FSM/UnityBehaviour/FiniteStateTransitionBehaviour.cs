/*
 * A component that holds one transition as public fields: the event ID that fires it and the state
 * ID it leads to.
 */
using UnityEngine;


namespace Drarevio.Library.FSM.UnityBehaviour
{
    public abstract class FiniteStateTransitionBehaviour<TypeStateID, TypeTransitionEventID> : MonoBehaviour
        where TypeStateID : System.IComparable
        where TypeTransitionEventID : System.IComparable
    {
        public TypeStateID NextStateID;
        public TypeTransitionEventID TransitionEventID;
    }
}
