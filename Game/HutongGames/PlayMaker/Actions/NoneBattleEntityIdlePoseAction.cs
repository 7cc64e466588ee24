/*
 * Plays one Animator state on the owner object once per state entry. OnEnter only resolves the
 * target object and the main controller's character. The first OnLateUpdate then resets the
 * animator speed to 1 and cross-fades to state name entry 7. A character with a rider equipped
 * also has its rider cross-faded to entry 35. The action then finishes. A missing object or
 * Animator ends the action with nothing played.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("Plays a state. This could be used to synchronize your animation with audio or synchronize an Animator over the network.")]
    public class NoneBattleEntityIdlePoseAction : CharacterActionInterface
    {
        [Tooltip("The target. An Animator component and a PlayMakerAnimatorProxy component are required")]
        [CheckForComponent(typeof(Animator)), RequiredField]
        public FsmOwnerDefault gameObject;

        private UnityEngine.GameObject go;

        private Animator _animator;
        private iCharacterControllerBaseInterface _master;

        /// <summary>
        /// This is set back to true on each entry so that the work in OnLateUpdate runs exactly
        /// once per entry.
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
                    // Speed is reset to 1 first so that a slowed or paused animator does not hold
                    // the new pose at the wrong rate.
                    if (_animator.speed != 1)
                    {
                        _animator.speed = 1f;
                    }

                    if (_master != null)
                    {
                        if (_master.EquipRider)
                        {
                            // The CrossFade arguments are a 0.1 normalized transition on layer 0,
                            // with the target state entered at 0.1 normalized time; the same body
                            // entry is used whether or not a character was found.
                            _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[7], 0.1f, 0, 0.1f);
                            _master.RiderCrossFadeAction(MecanimaControlParameter.MecanimaState_Name[35], 0.1f, 0.1f);
                        }
                        else
                        {
                            _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[7], 0.1f, 0, 0.1f);
                        }
                    }
                    else
                    {
                        _animator.CrossFade(MecanimaControlParameter.MecanimaState_Name[7], 0.1f, 0, 0.1f);
                    }
                }

                Finish();
            }
        }
    }

}
