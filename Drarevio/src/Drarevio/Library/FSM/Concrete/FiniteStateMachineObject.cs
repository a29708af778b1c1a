using System.Collections.Generic;
using Drarevio.Library.FSM.Generic;

namespace Drarevio.Library.FSM.Concrete
{
	public sealed class FiniteStateMachineObject : FiniteStateMachine<FiniteStateObject, string, string>
	{
		public FiniteStateMachineObject() : base() {}

		public FiniteStateMachineObject(FiniteStateObject initialState)
			: this()
		{
			this.Initialize(initialState);
		}

		/// <summary>
		/// The first state in the list becomes the initial state; an empty list leaves the machine
		/// uninitialized.
		/// </summary>
		public FiniteStateMachineObject(List<FiniteStateObject> stateList)
			: this()
		{
			if (stateList == null)
			{
				throw new System.NullReferenceException("No state list available");
			}

			Initialize(stateList);
		}

		private void Initialize(IEnumerable<FiniteStateObject> stateList)
		{
			bool isInitialState = true;
			foreach (FiniteStateObject state in stateList)
			{
				AddState(state, isInitialState);
				isInitialState = false;
			}

			// Runs after the loop so that the initial state marked by the first AddState is
			// already recorded; a repeated Initialize, or one on an empty list, is a no-op.
			Initialize();
		}

	}
}
