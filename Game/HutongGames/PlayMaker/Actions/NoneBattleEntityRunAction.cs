/*
 * Plays one Animator state on the owner object once per state entry. OnEnter resolves the target
 * object and the main controller's character. The first OnLateUpdate resets the animator speed to
 * 1 and picks the state by the rider flag. It then cross-fades the body, and also the rider when
 * one is equipped. It finishes afterwards. Unlike the idle actions, the body state here differs
 * between mounted and unmounted characters.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("Plays a state. This could be used to synchronize your animation with audio or synchronize an Animator over the network.")]
    public class NoneBattleEntityRunAction : CharacterActionInterface
    {
        [Tooltip("The target. An Animator component and a PlayMakerAnimatorProxy component are required")]
        [CheckForComponent(typeof(Animator)), RequiredField]
        public FsmOwnerDefault gameObject;

        private UnityEngine.GameObject go;

        private Animator _animator;
        private iCharacterControllerBaseInterface _master;

        /// <summary>
        /// This is set back to true on each entry so that the cross-fade happens once, on the first
        /// late update.
        /// </summary>
        private bool _firstEnter = true;        

		public override void Reset()
		{			
			gameObject = null;
            _firstEnter = true;
            go = null;
        }

		
		public override void OnEnter() 
		{
            _firstEnter = true;
            go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go == null)
            {
                Finish();
                return;
            }

            _master = GetCharacterFromMainController();
        }

		public override void OnLateUpdate()
		{
            if (_firstEnter)
            {
                _firstEnter = false;

                if (go == null)
                {
                    Finish();
                    return;
                }

                _animator = go.GetComponent<Animator>();
                if (_animator != null)
                {
                    if (_animator.speed != 1)
                    {
                        // Speed is reset to 1 so that the run state plays at its normal rate after
                        // a slowed or paused animator.
                        _animator.speed = 1f;
                    }

                    if (_master != null)
                    {
                        // A mounted character uses entry 9 for the body plus entry 36 for the
                        // rider; when unmounted or with no character found, entry 10 is used. Each
                        // uses a 0.1 normalized transition on layer 0, starting at 0.1 normalized
                        // time.
                        if (_master.EquipRider)
                        {
                            _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[9], 0.1f, 0, 0.1f);
                            _master.RiderCrossFadeAction(MecanimaControlParameter.MecanimaState_Name[36], 0.1f, 0.1f);
                        }
                        else
                        {
                            _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[10], 0.1f, 0, 0.1f);
                        }
                    }
                    else
                    {
                        _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[10], 0.1f, 0, 0.1f);
                    }
                }

                Finish();
            }
        }        
	}
}
