/*
 * Checks whether the battle entity named by a string ID holds a buff template group and fires
 * VerifyIsYes or VerifyIsNo, once or every frame. The string is converted to a numeric ID on the
 * first check and cached in _ID for the rest of the state visit; OnExit clears the cache, so the
 * next entry converts again.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class VerifyBattleEntityHasBuffTemplateByStrID : FsmStateAction 
	{
		[RequiredField]
		[Tooltip("Character ID")]
		public FsmString BattleEntityID;

		[Tooltip("ID")]
		public FsmInt BuffTemplate;
        public bool everyFrame;

        [ActionSection("Results")]
        public FsmEvent VerifyIsYes;
        public FsmEvent VerifyIsNo;
        /// <summary>
        /// Cached numeric ID, where zero means not yet resolved, so a conversion that returns zero
        /// is tried again on every check.
        /// </summary>
        private ulong _ID;

        public override void OnExit()
        {
            _ID = 0;
        }
        public override void OnEnter()
        {
            // An empty ID on entry finishes without firing either event.
            if (string.IsNullOrEmpty(BattleEntityID.Value))
            {
                Finish();
                return;
            }

            Check();

            if(!everyFrame)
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
            // This branch fires No only when the ID becomes empty after entry, during every-frame
            // checks.
            if (string.IsNullOrEmpty(BattleEntityID.Value))
            {
                //不存在
                if (!FsmEvent.IsNullOrEmpty(VerifyIsNo))
                {
                    Fsm.Event(VerifyIsNo);
                }
            }
            else
            {
                // Once the cache is nonzero it is kept, so a change to BattleEntityID during the
                // same visit is not picked up.
                if (_ID == 0)
                {
                    _ID = cCharacterManager.GetCharacterUlongIDFromStringID(BattleEntityID.Value);
                }

                GameBattleEntity tBattleEntity = GameEntityManager.Get(_ID);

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
                    if (tBattleEntity.HasBuffTemplateGroup(BuffTemplate.Value))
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
}
