/*
 * Keeps an ordered registry of actions, each a function that takes a parameter and returns
 * success, tagged with a state value, and runs them by index, by tag or all at once. Two public
 * parallel lists, States and ActionDelegates, share indices. Every add and remove here touches
 * both lists at the same position, so entry i of one stays paired with entry i of the other.
 * Actions can be registered directly or built by reflection from a named instance method on a
 * target object. Results of several actions are combined with logical AND, so one false makes the
 * whole call report failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Drarevio.Library.Pattern
{
    public abstract class AbstractStateActionDelegator<StateType, ParameterType> 
        where StateType : System.IComparable, System.IConvertible where ParameterType : class
    {
        private const      string NullDelegateErrorMessage = "[Null reference exception] ActionDelegates hasn't been defined";
        public List<StateType>                              States;
        public List<Func<ParameterType, bool>>        ActionDelegates;

        /// <summary>
        /// Default constructor starts both lists with zero initial capacity.
        /// </summary>
        public AbstractStateActionDelegator() : this(0) { }


        public AbstractStateActionDelegator( Int32 delegateCount )
        {
            // The fields are still null at this point, so both lists are created here;
            // delegateCount sets only their initial capacity, not their length.
            if (States == null)          { States = new List<StateType>                       (delegateCount); }
            if (ActionDelegates == null) { ActionDelegates = new List<Func<ParameterType, bool>>(delegateCount); }
            // Stored once so that AddStateDelegate builds reflection delegates of this exact
            // Func<ParameterType, bool> type.
            DelegateType = (typeof(Func<ParameterType, bool>));
        }


        public Int32 DelegateCount { get { return ActionDelegates.Count; } }

        public Type DelegateType { get; private set; }


        public void AddStateDelegate(StateType state, Object target, String methodName)
        {
            var targetType = target.GetType();
            // The named method must take one ParameterType argument and return bool, or delegate
            // creation below fails.
            MethodInfo methodInfo           = targetType.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            try {
                var methodDelegate = Delegate.CreateDelegate(DelegateType, target, methodInfo)
                    as Func<ParameterType, bool>;
                AddStateDelegate(state, methodDelegate);
            }
            catch (Exception e) {
                // Any creation failure is rethrown as a new exception carrying the caught
                // exception's InnerException.
                throw new Exception("Failed to create a delegate instance:", e.InnerException);
            }
        }

        public void AddStateDelegate(StateType state, Func<ParameterType, bool> delegateMethod)
        {
            States.Add(state);
            ActionDelegates.Add(delegateMethod);
        }

        public void RemoveActionDelegate(StateType state, Boolean delegateAll = false)
        {
            if (delegateAll)
            {
                RemoveActionDelegatesAll(state);
            }
            else
            {
                // Without delegateAll, only the first entry whose state equals the tag is removed;
                // a tag that is not present leaves both lists unchanged.
                Int32 index = States.FindIndex((StateType each) => { return each.Equals(state); });
                if (index >= 0)
                {
                    States.RemoveAt(index);
                    ActionDelegates.RemoveAt(index);
                }
            }
        }

        private void RemoveActionDelegatesAll(StateType state)
        {
            // Repeats search-and-remove until no entry carries the tag, removing from both lists
            // at the same index each time.
            while (States.Contains(state))
            {
                Int32 index = States.FindIndex((StateType each) => { return each.Equals(state); });
                States.RemoveAt(index);
                ActionDelegates.RemoveAt(index);
            }
        }

        public void RemoveAll(  )
        {
            if (ActionDelegates != null)
            {
                ActionDelegates.Clear();
            }
            States.Clear();
        }
        
        public bool Execute( Int32 delegateIndex, ParameterType parameter )
        {
            // The index is the shared position in both lists; an out-of-range index throws from
            // the list indexer.
            return ActionDelegates[delegateIndex].Invoke(parameter);
        }


        /// <summary>
        /// Executes multiple delegates that have same state tag
        /// </summary>
        public bool Execute( StateType state, ParameterType parameters = null )
        {
            bool isSuccess = true;
            Int32 foundIndex = -1;
            while( true )
            {
                // Searching from one past the previous match visits every entry with this tag in
                // insertion order. For example, States [a, b, a] with state a finds index 0, then
                // 2, then -1 and stops.
                foundIndex = States.FindIndex(foundIndex + 1, (StateType each) => { return (each.Equals(state) == true); });

                if (foundIndex < 0) { break; }
                // && short-circuits: after the first false, the remaining matching actions are
                // still found but not invoked.
                isSuccess = isSuccess && ActionDelegates[foundIndex].Invoke(parameters);
            }
            return isSuccess;
        }

        public bool ExecuteAll( IList parameters ) 
        {
            // A null list falls back to running every action with a null parameter.
            if (parameters == null) { return ExecuteAll(default(ParameterType)); }

            bool isSuccess = true;
            for ( int index = 0; index < ActionDelegates.Count; index++)
            {
                // Unlike Execute by state, &= invokes every action even after a failure.
                // parameters is read at the same index as the action, so it needs at least
                // DelegateCount items, and an item that is not a ParameterType is passed as null.
                isSuccess &= ActionDelegates[index].Invoke( parameters[index] as ParameterType );
            }
            return isSuccess;
        }

        /// <summary>
        /// Executes all of delegates 
        /// </summary>
        public bool ExecuteAll( ParameterType parameter = null )
        {
            bool isSuccess = true;

            foreach( var each in ActionDelegates )
            {
                // Every action receives the same parameter, and all of them run regardless of
                // earlier results.
                isSuccess &= each.Invoke(parameter);
            }
            return isSuccess;
        }

    }

    /// <summary>
    /// Concrete delegator keyed by string tags that passes Object parameters.
    /// </summary>
    public class StateActionDelegatorString : AbstractStateActionDelegator<string, Object>
    {
        public StateActionDelegatorString(int delegateCount) : base(delegateCount) { }
    }

}
