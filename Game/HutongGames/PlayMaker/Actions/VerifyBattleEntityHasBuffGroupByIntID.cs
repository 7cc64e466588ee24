/*
 * Tests whether the battle entity with a numeric ID has a buff group and fires VerifyIsYes or
 * VerifyIsNo. With everyFrame off it checks once and finishes; with it on, OnUpdate repeats the
 * check each frame until an event moves the FSM out of the state.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class VerifyBattleEntityHasBuffGroupByIntID : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmInt BattleEntityID;

        [Tooltip("ID")]
        public FsmInt BuffGroup;
        /// <summary>
        /// When true, the action stays active and checks again every frame instead of finishing
        /// after the first check.
        /// </summary>
        public bool everyFrame;

        [ActionSection("Results")]
        public FsmEvent VerifyIsYes;

        public FsmEvent VerifyIsNo;
        public override void OnEnter()
        {
            Check();

            if (!everyFrame)
            {
                Finish();
            }

        }

        public override void OnUpdate()
        {
            Check();
        }

        void Check()
        {
            GameBattleEntity tBattleEntity = GameEntityManager.Get((ulong)BattleEntityID.Value);

            // A missing entity counts as No, the same as an entity without the group.
            if (tBattleEntity == null)
            {
                //不存在
                if (!FsmEvent.IsNullOrEmpty(VerifyIsNo))
                {
                    Fsm.Event(VerifyIsNo);
                }
            }
            else
            {
                if (tBattleEntity.HasBuffGroup(BuffGroup.Value))
                {
                    //存在
                    if (!FsmEvent.IsNullOrEmpty(VerifyIsYes))
                    {
                        Fsm.Event(VerifyIsYes);
                    }
                }
                else
                {
                    if (!FsmEvent.IsNullOrEmpty(VerifyIsNo))
                    {
                        Fsm.Event(VerifyIsNo);
                    }
                }
            }
        }
    }
}
