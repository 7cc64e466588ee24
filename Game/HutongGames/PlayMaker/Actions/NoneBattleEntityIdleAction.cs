/*
 * Plays one Animator state on the owner object once per state entry. OnEnter resolves the target
 * object and the main controller's character. The first OnLateUpdate after that resets the
 * animator speed to 1 and cross-fades to state name entry 27. If the character has a rider
 * equipped, it also cross-fades the rider to entry 37. It then finishes. A missing object or
 * Animator just finishes the action.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("Plays a state. This could be used to synchronize your animation with audio or synchronize an Animator over the network.")]
    public class NoneBattleEntityIdleAction : CharacterActionInterface
    {
        [Tooltip("The target. An Animator component and a PlayMakerAnimatorProxy component are required")]
        [CheckForComponent(typeof(Animator)), RequiredField]
        public FsmOwnerDefault gameObject;

        private UnityEngine.GameObject go;

        private Animator _animator;
        private iCharacterControllerBaseInterface _master;

        /// <summary>
        /// This is set back to true on every entry, so the animation starts once, on the first late
        /// update, and not again until the next entry.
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
                    // Speed is forced back to 1 so that a slowed or paused animator plays the new
                    // state at its normal rate.
                    if (_animator.speed != 1)
                    {
                        _animator.speed = 1f;
                    }

                    if (_master != null)
                    {
                        if (_master.EquipRider)
                        {
                            // The CrossFade arguments are a 0.1 normalized transition on layer 0,
                            // with the target state starting at 0.1 normalized time; the body
                            // state is the same with or without a rider.
                            _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[27], 0.1f, 0, 0.1f);
                            _master.RiderCrossFadeAction(MecanimaControlParameter.MecanimaState_Name[37], 0.1f, 0.1f);
                        }
                        else
                        {
                            _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[27], 0.1f, 0, 0.1f);
                        }
                    }
                    else
                    {
                        _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[27], 0.1f, 0, 0.1f);
                    }
                }

                Finish();
            }
        }
    }

}
