/*
 * Builds small PlayMaker FSMs in code, attaches each to a fresh PlayMakerFSM component and steps
 * EngineHost frames to check how the game's actions drive state changes. Run is the only way an
 * FSM starts here: assigning component.Fsm hands it to the component, and the frame loop then
 * enters the first listed state. On makes the transitions, keyed by event name. ExitProbe sits
 * after the action under test in a state, so its OnExit timing can be read afterwards.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The game's own PlayMaker actions run in FSMs built in code, driven by PlayMakerFSM through the
    // engine's frame loop.
    public class PlayMakerTests
    {
        // Records OnExit, to see the old state's actions exit before the next state is entered.
        class ExitProbe : FsmStateAction
        {
            /// <summary>
            /// Stays null until OnExit runs, then holds the state that was still active at that
            /// moment.
            /// </summary>
            public string ActiveStateOnExit;
            public override void OnExit() { ActiveStateOnExit = Fsm.ActiveStateName; }
        }

        static PlayMakerFSM Run(Fsm fsm)
        {
            PlayMakerFSM component = new GameObject("fsm").AddComponent<PlayMakerFSM>();
            component.Fsm = fsm;
            return component;
        }

        static FsmTransition On(string eventName, string toState)
        {
            return new FsmTransition { FsmEvent = new FsmEvent(eventName), ToState = toState };
        }

        [Fact]
        public void WaitFrameHoldsItsStateForTheFramesInTheFsmVariableThenFinishes()
        {
            Fsm fsm = new Fsm
            {
                Name = "Wait",
                States = new[]
                {
                    new FsmState { Name = "Waiting", Actions = new FsmStateAction[] { new WaitFrame { frame = new FsmInt("delay") } },
                                   Transitions = new[] { On("FINISHED", "Done") } },
                    new FsmState { Name = "Done" },
                },
            };
            // The WaitFrame above reads its count from this variable by name, so it waits 3
            // frames.
            fsm.Variables.IntVariables = new[] { new FsmInt("delay") { Value = 3 } };
            PlayMakerFSM component = Run(fsm);

            // Three frames in, the state still holds; the fourth frame is the one that sends
            // FINISHED and moves to Done.
            EngineHost.RunFrames(3);
            Assert.Equal("Waiting", component.ActiveStateName);
            EngineHost.RunFrame();
            Assert.Equal("Done", component.ActiveStateName);
        }

        [Fact]
        public void AnEventLeavesAMovingStateRunningOnExitFirstAndTheMoveStops()
        {
            GameObject mover = new GameObject("mover");
            ExitProbe probe = new ExitProbe();
            Fsm fsm = new Fsm
            {
                States = new[]
                {
                    new FsmState { Name = "Move", Transitions = new[] { On("STOP", "Idle") },
                                   Actions = new FsmStateAction[] { new ManualMoveForward { MoveObject = mover, MoveSpeed = 2f }, probe } },
                    new FsmState { Name = "Idle" },
                },
            };
            PlayMakerFSM component = Run(fsm);

            EngineHost.RunFrames(3);
            float moved = mover.transform.position.z;
            // Three frames at speed 2 move z by 3 × 2 × FrameStep, compared to four decimals.
            Assert.Equal(3 * 2f * EngineHost.FrameStep, moved, 4);
            Assert.Equal("Move", component.ActiveStateName);

            // SendEvent switches states at once, without a frame, and the probe shows Move was
            // still active while its actions exited.
            component.SendEvent("STOP");
            Assert.Equal("Idle", component.ActiveStateName);
            Assert.Equal("Move", probe.ActiveStateOnExit);
            EngineHost.RunFrames(2);
            // Two more frames leave z where it was, so the move ended along with its state.
            Assert.Equal(moved, mover.transform.position.z);
        }

        [Fact]
        public void AnEventSentInOnEnterSkipsTheStatesLaterActions()
        {
            GameObject mover = new GameObject("mover");
            // WaitFrame with 0 frames sends GO on entering, so the move listed after it never runs
            // and z stays 0.
            Fsm fsm = new Fsm
            {
                States = new[]
                {
                    new FsmState { Name = "Start", Transitions = new[] { On("GO", "Next") },
                                   Actions = new FsmStateAction[] { new WaitFrame { frame = 0, finishEvent = new FsmEvent("GO") },
                                                                    new ManualMoveForward { MoveObject = mover, MoveSpeed = 2f } } },
                    new FsmState { Name = "Next" },
                },
            };
            PlayMakerFSM component = Run(fsm);

            EngineHost.RunFrames(2);
            Assert.Equal("Next", component.ActiveStateName);
            Assert.Equal(0f, mover.transform.position.z);
        }

        [Fact]
        public void AStateWhoseOnlyActionDisablesItselfFinishesAtOnce()
        {
            Fsm fsm = new Fsm
            {
                States = new[]
                {
                    new FsmState { Name = "Report", Actions = new FsmStateAction[] { new ReportSkillControllerState() },
                                   Transitions = new[] { On("FINISHED", "After") } },
                    new FsmState { Name = "After" },
                },
            };
            PlayMakerFSM component = Run(fsm);

            // ReportSkillControllerState ends itself on entry, so a single frame is enough to
            // reach After.
            EngineHost.RunFrame();
            Assert.Equal("After", component.ActiveStateName);
        }

        [Fact]
        public void DisablingTheComponentStopsTheFsmAndEnablingItStartsOver()
        {
            GameObject mover = new GameObject("mover");
            ExitProbe probe = new ExitProbe();
            Fsm fsm = new Fsm
            {
                States = new[]
                {
                    new FsmState { Name = "Wait", Actions = new FsmStateAction[] { new WaitFrame { frame = 1 } },
                                   Transitions = new[] { On("FINISHED", "Move") } },
                    new FsmState { Name = "Move", Actions = new FsmStateAction[] { new ManualMoveForward { MoveObject = mover, MoveSpeed = 2f }, probe } },
                },
            };
            PlayMakerFSM component = Run(fsm);
            // Three frames get past the one-frame wait and into Move.
            EngineHost.RunFrames(3);
            Assert.Equal("Move", component.ActiveStateName);

            // Disabling exits the running state's actions at once, as the probe shows, and the
            // move stops.
            component.enabled = false;
            Assert.Equal("Move", probe.ActiveStateOnExit);
            float stopped = mover.transform.position.z;
            EngineHost.RunFrames(2);
            Assert.Equal(stopped, mover.transform.position.z);

            // Re-enabling restarts from the first state, not from Move.
            component.enabled = true;
            Assert.Equal("Wait", component.ActiveStateName);
        }
    }
}
