/*
 * Compares one auxiliary parameter slot against a list of ints and sends the event paired with the
 * first match. The slot value is read once in OnEnter and cached. With everyFrame set, OnUpdate
 * re-runs the comparison on that cached value instead of rereading the context.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillAUXParameterSwitch:SkillActionInterface
    {
        [RequiredField]
        public SkillAuxParameterSlot Slot;

        [CompoundArray("Int Switches", "Compare Int", "Send Event")]
        public FsmInt[] compareTo;
        public FsmEvent[] sendEvent;

        public bool everyFrame;

        public override void Reset()
        {
            compareTo = new FsmInt[1];
            sendEvent = new FsmEvent[1];
            everyFrame = false;
        }

        /// <summary>
        /// Holds the cached slot value. It is 0 when no context exists, which can still match a
        /// compareTo entry of 0.
        /// </summary>
        int _mAUXValue = 0;

        public override void OnEnter()
        {
            _mAUXValue = 0;
            int slot = Mathf.Clamp((int)Slot, 0, SkillAUXParameterGenerateModule.SkillAUXParametersLenght - 1);
            var contextData = GetSkillControllerContext();
            if (contextData != null)
            {
                _mAUXValue = contextData.SkillAuxParameters[slot];
            }
            DoIntSwitch();

            if (!everyFrame)
                Finish();
        }

        public override void OnUpdate()
        {
            DoIntSwitch();
        }

        void DoIntSwitch()
        {
            // compareTo and sendEvent are parallel arrays. The loop stops at the first equal
            // entry, so later duplicates never fire.
            for (int i = 0; i < compareTo.Length; i++)
            {
                if (_mAUXValue == compareTo[i].Value)
                {
                    Fsm.Event(sendEvent[i]);
                    return;
                }
            }
        }
    }
}
