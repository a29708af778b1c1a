using System;
using System.Collections;
using System.Collections.Generic;
using Drarevio.Library.FSM;
using Drarevio.Library.FSM.Concrete;
using Drarevio.Library.FSM.UnityBehaviour;
using UnityEngine;
using Xunit;
using static Drarevio.Tests.StandIn;

namespace Drarevio.Tests
{
    /// <summary>
    /// The member names double as ids: Owner sets StateID with ToString, and InputEvent receives
    /// Name().
    /// </summary>
    public enum DanceStates { Idle, Dance }

    public enum DanceEvents { Start, Stop }

    /// <summary>
    /// The caller's owner of a generic state: it records each stage it is asked to do.
    /// </summary>
    public class StateOwner : MonoBehaviour, IFiniteStateObject
    {
        /// <summary>
        /// Each stage appends a line here, so a test can read the order of enter, update and leave.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        public string StateID { get; set; }
        /// <summary>
        /// The owner never sets StateObject itself; the test expects it to be the FiniteStateObject
        /// built around this owner.
        /// </summary>
        public FiniteStateObject StateObject { get; set; }
        public MonoBehaviour MonoInstance
        {
            get { return this; }
        }

        /// <summary>
        /// Each stage yields nothing and so finishes in the frame that starts it.
        /// </summary>
        public IEnumerator OnEnter(string stateID, float enterTime)
        {
            Calls.Add("enter " + stateID);
            yield break;
        }

        public IEnumerator OnUpdate(string stateID, float deltaTime, float elapsedTime)
        {
            Calls.Add("update " + stateID);
            yield break;
        }

        public IEnumerator OnLeave(string stateID, float leaveTime)
        {
            Calls.Add("leave " + stateID);
            yield break;
        }
    }

    /// <summary>
    /// These three empty subclasses close the generic behaviours over string ids so they can be
    /// added as components.
    /// </summary>
    public class DanceTransition : FiniteStateTransitionBehaviour<string, string>
    {
    }

    public class DanceState : FiniteStateBehaviour<string, string, DanceTransition>
    {
    }

    public class DanceMachine : FiniteStateMachineBehaviour<DanceState, string, DanceTransition, string>
    {
    }

    /// <summary>
    /// Count rises once per DoUpdateTask call, and the yield lets one frame pass before the task
    /// ends.
    /// </summary>
    public class CountingTask : IStateUpdate
    {
        public int Count;

        public override IEnumerator DoUpdateTask()
        {
            Count++;
            yield return null;
        }
    }

    public class StateMachineTests
    {
        /// <summary>
        /// Coroutines started by the machines advance only while these frames are pumped.
        /// </summary>
        private static void Frames(int count)
        {
            for(int index = 0; index < count; index++)
            {
                EngineLoop.Frame();
            }
        }

        /// <summary>
        /// The GameObject and StateID are both named after the enum member, so ids match the event
        /// targets.
        /// </summary>
        private static StateOwner Owner(DanceStates state)
        {
            StateOwner owner = new GameObject(state.ToString()).AddComponent<StateOwner>();
            owner.StateID = state.ToString();
            return owner;
        }

        [Fact]
        public void GenericMachineEntersUpdatesAndMovesOnAnEvent()
        {
            StateOwner idle = Owner(DanceStates.Idle);
            StateOwner dance = Owner(DanceStates.Dance);
            var machine = new FiniteStateMachineObject(new List<FiniteStateObject> { new FiniteStateObject(idle), new FiniteStateObject(dance) });
            FSMUtility.AddTransition(idle, DanceEvents.Start, DanceStates.Dance);
            Assert.Same(dance.StateObject, FSMUtility.GetStateObject(machine, DanceStates.Dance));

            // Four frames are enough for enter followed by at least one update. Only the first two
            // calls are compared because updates keep repeating.
            machine.StartFSM(idle);
            Frames(4);
            Assert.Equal(new[] { "enter Idle", "update Idle" }, idle.Calls.GetRange(0, 2));
            Assert.True(idle.StateObject.IsActive);

            // Name() turns the event into "Start", the id AddTransition registered from Idle.
            Assert.True(machine.InputEvent(DanceEvents.Start.Name()));
            Frames(6);
            Assert.Contains("leave Idle", idle.Calls);
            Assert.Equal("enter Dance", dance.Calls[0]);
            Assert.Equal("Dance", machine.CurentStateID);
            Assert.Equal("Idle", machine.PreviousStateID);
            Assert.Equal("Idle", dance.StateObject.PreviousStateID);

            // Dance has no transition for Stop, so InputEvent returns false and writes a message
            // to the console, which Capture collects.
            string log = Capture(() => Assert.False(machine.InputEvent(DanceEvents.Stop.Name())));
            Assert.Contains("No transition exist Stop in Dance", log);
            // A machine given no states reports itself as not initialized.
            Assert.False(new FiniteStateMachineObject(new List<FiniteStateObject>()).IsInitialized);
        }

        [Fact]
        public void ComponentMachineMovesOnAnEventAndRunsItsTasks()
        {
            DanceMachine machine = new GameObject("Machine").AddComponent<DanceMachine>();
            DanceState idle = new GameObject("Idle").AddComponent<DanceState>();
            DanceState dance = new GameObject("Dance").AddComponent<DanceState>();
            DanceTransition start = new GameObject("Start").AddComponent<DanceTransition>();
            CountingTask task = idle.gameObject.AddComponent<CountingTask>();
            CountingTask other = idle.gameObject.AddComponent<CountingTask>();
            // Start is made a child of idle, and the check below finds it among idle's child
            // components.
            start.transform.parent = idle.transform;
            start.TransitionEventID = "Start";
            start.NextStateID = "Dance";
            idle.StateID = "Idle";
            idle.TransitionList = new List<DanceTransition> { start };
            idle.ExternalTaskList = new List<IStateUpdate> { task, other };
            dance.StateID = "Dance";
            dance.TransitionList = new List<DanceTransition>();
            machine.StateList = new List<DanceState> { idle, dance };
            Assert.Equal(new[] { start }, idle.gameObject.GetComponentsInChildren<DanceTransition>());

            // The machine is initialized, deinitialized, given the task list again and initialized
            // again, so a second initialization must also work and start both tasks.
            machine.Initialize();
            machine.Deinitialize();
            idle.ExternalTaskList = new List<IStateUpdate> { task, other };
            machine.Initialize();
            machine.StartFSM();
            Frames(3);
            Assert.Equal("Idle", machine.CurentStateID);
            Assert.True(idle.IsActive);
            Assert.True(task.Count > 0);
            // Both tasks on the active state run the same number of times.
            Assert.Equal(task.Count, other.Count);
            // Idle lists only Start, so Stop is refused.
            Assert.False(machine.InputEvent("Stop"));

            Assert.True(machine.InputEvent("Start"));
            // The move frames run with console output captured, and the test expects no
            // "Exception" text in it.
            Assert.DoesNotContain("Exception", Capture(() => Frames(6)));
            Assert.Equal("Dance", machine.CurentStateID);
            Assert.False(idle.IsActive);
            Assert.True(dance.IsActive);
        }
    }
}
