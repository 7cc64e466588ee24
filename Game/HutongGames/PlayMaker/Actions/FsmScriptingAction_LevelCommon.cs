/*
 * PlayMaker actions that let level FSMs spawn, find, toggle and remove scene objects and signal
 * the level's FSMs, each doing its work in OnEnter and calling Finish at once. Effect objects and
 * dummy characters are created and destroyed through LevelMainLogicModule. The spawned GameObject
 * is stored in a bound FsmGameObject, so later actions such as the Animator and ghost-effect ones
 * can act on it. Preset effect objects already placed in the scene are found, shown or hidden by
 * name through LevelObjectManager. The remaining actions forward an event name, or a named value
 * of a given type, to LevelMainLogicModule, with Fsm.Owner added in the ToOtherFsm variants.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Profiling;
using UnityEngine.SceneManagement;

using Object = UnityEngine.Object;
using HutongGames.PlayMaker;


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// The result is written only when a name is given. With an empty name, GameObjectRefence keeps
    /// whatever it held before.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class CreateSceneEffectObject : FsmStateActionStringValueFilterBase
    {
        [Tooltip("Effect Object的prefab名称")]
        [RequiredField]
        public FsmString ObjectName;


        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(ObjectName.Value))
            {
                Finish();
                return;
            }


            // Whatever the module returns is stored as is, with no null check, so actions that use
            // this variable later must cope with an unset object.
            GameObjectRefence.Value = LevelMainLogicModule.CreateSceneEffectObject(ObjectName.Value);
            Finish();

        }
    }


    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("销毁指定的Effect Object")]
    public class DestorySceneEffectObject : FsmStateAction
    {
        [Tooltip("Effect Object")]
        [RequiredField]
        public FsmGameObject EffectObject;

        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;

        public override void OnEnter()
        {
            // IsNone catches an unbound variable. The null check catches a bound one whose object
            // was never set or, by Unity's == rules, has been destroyed.
            if (EffectObject.IsNone || EffectObject.Value == null)
            {
                Finish();
                return;
            }
            // DelayTime is passed as read, with no IsNone check and no clamp.
            if (LevelMainLogicModule.DestroySceneEffectObject(EffectObject.Value, DelayTime.Value) == false)
            {
            }
            Finish();

        }
    }

    /// <summary>
    /// Spawns through CreateSceneDummyCharacter with false as its second argument. The
    /// SpacialMovieModel variant below calls a separate module method instead.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class CreateSceneDummyCharacterObject : FsmStateActionStringValueFilterBase
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString DummyCharacterName;


        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(DummyCharacterName.Value))
            {
                Finish();
                return;
            }


            // The stored value is overwritten on every successful run, so a reference from an
            // earlier run is lost unless it was copied elsewhere.
            GameObjectRefence.Value = LevelMainLogicModule.CreateSceneDummyCharacter(DummyCharacterName.Value, false);
            Finish();

        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class CreateSceneDummyCharacterObjectSpacialMovieModel : FsmStateActionStringValueFilterBase
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString DummyCharacterName;


        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(DummyCharacterName.Value))
            {
                Finish();
                return;
            }


            GameObjectRefence.Value = LevelMainLogicModule.CreateSceneDummyCharacterSpecialMovieModel(DummyCharacterName.Value);
            Finish();

        }
    }

    /// <summary>
    /// The tooltips speak of an Effect Object, but the code removes a dummy character through
    /// DestroySceneDummyCharacter. It uses the same null checks and delay handling as
    /// DestorySceneEffectObject.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("销毁指定的Effect Object")]
    public class DestroySceneDummyCharacterObject : FsmStateAction
    {
        [Tooltip("Effect Object")]
        [RequiredField]
        public FsmGameObject DummyCharacter;

        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;

        public override void OnEnter()
        {
            if (DummyCharacter.IsNone || DummyCharacter.Value == null)
            {
                Finish();
                return;
            }

            if (LevelMainLogicModule.DestroySceneDummyCharacter(DummyCharacter.Value, DelayTime.Value) == false)
            {
            }

            Finish();

        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class DummyCharacterPlayAction : FsmStateAction
    {
        [Tooltip("Effect Object")]
        [RequiredField]
        public FsmGameObject DummyCharacter;

        [RequiredField]
        [Tooltip("")]
        public FsmString ActionName;


        public override void OnEnter()
        {
            if (DummyCharacter.IsNone || DummyCharacter.Value == null)
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(ActionName.Value))
            {
                Finish();
                return;
            }

            // Only an Animator on this GameObject itself is used, not one on a child. Without one,
            // the action finishes with no effect.
            Animator animator = DummyCharacter.Value.GetComponent<Animator>();

            if (animator != null)
            {
                // Layer 0 and normalized time 0 start the named state from its beginning, even if
                // it is already playing.
                animator.Play(ActionName.Value, 0, 0f);
            }

            Finish();

        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class DummyCharacterCrossFadeAction : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject DummyCharacter;

        [RequiredField]
        [Tooltip("")]
        public FsmString ActionName;


        [Tooltip("The duration of the transition. Value is in source state normalized time.")]
        public FsmFloat transitionDuration;

        [Tooltip("Start time of the current destination state. Value is in source state normalized time, should be between 0 and 1.")]
        public FsmFloat normalizedTime;

        public override void OnEnter()
        {
            if (DummyCharacter.IsNone || DummyCharacter.Value == null)
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(ActionName.Value))
            {
                Finish();
                return;
            }

            Animator animator = DummyCharacter.Value.GetComponent<Animator>();

            if (animator != null)
            {
                // Both times are clamped to 0..1 before the call, so a duration of 1.5 becomes 1
                // and a start time of -0.2 becomes 0. The cross-fade always targets layer 0.
                animator.CrossFade(ActionName.Value, Mathf.Clamp(transitionDuration.Value, 0, 1), 0, Mathf.Clamp(normalizedTime.Value, 0, 1));
            }

            Finish();

        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class DummyCharacterPlayGhostEffect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject DummyCharacter;

        [Tooltip("")]
        public FsmColor GhostColor;

        [Tooltip("")]
        public FsmString ShaderName;


        [Tooltip("")]
        public FsmFloat LifeTime;

        [Tooltip("")]
        public FsmFloat TickerTime;

        [Tooltip("")]
        public FsmFloat DelayTime;

        [Tooltip("")]
        public FsmFloat KeepTime;

        [Tooltip("")]
        public FsmFloat FadeinTime;


        public override void OnEnter()
        {
            // A colour must be set, and LifeTime, TickerTime, KeepTime and FadeinTime must each be
            // set and above zero. Any failed check ends the action without a ghost. DelayTime and
            // ShaderName are forwarded unchecked.
            if (GhostColor.IsNone)
            {
                Finish();
                return;
            }

            if (LifeTime.IsNone || LifeTime.Value <= 0)
            {
                Finish();
                return;
            }
            if (TickerTime.IsNone || TickerTime.Value <= 0)
            {
                Finish();
                return;
            }

            if (KeepTime.IsNone || KeepTime.Value <= 0)
            {
                Finish();
                return;
            }

            if (FadeinTime.IsNone || FadeinTime.Value <= 0)
            {
                Finish();
                return;
            }



            // DummyCharacter is checked only for a null object, not for IsNone, and only after all
            // the value checks have passed.
            if (DummyCharacter.Value != null)
            {
                // An existing helper is reused, otherwise one is added, so repeated runs on one
                // object share a single component.
                CharacterGhostEffectHelper helper = DummyCharacter.Value.GetComponent<CharacterGhostEffectHelper>();
                if (helper == null)
                {
                    helper = DummyCharacter.Value.AddComponent<CharacterGhostEffectHelper>();
                }
                // Arguments go in the order colour, life, ticker, delay, shader, keep, fade-in,
                // which is not the field order. Keep this call in step with the Ghost signature
                // when editing either one.
                helper.Ghost(GhostColor.Value, LifeTime.Value, TickerTime.Value, DelayTime.Value, ShaderName.Value, KeepTime.Value, FadeinTime.Value);

            }


            Finish();

        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class GetScenePresetEffectObject : FsmStateAction
    {

        [RequiredField]
        [Tooltip("Effect Object的prefab名称")]
        public FsmString ObjectName;


        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        [RequiredField]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            // Finds an object already placed in the scene by name instead of spawning one.
            if (string.IsNullOrEmpty(ObjectName.Value))
            {
                Finish();
                return;
            }

            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }


            // The result is written as returned, with no null check, so later actions must handle
            // an unset object.
            GameObjectRefence.Value = LevelObjectManager.GetSceneEffectObject(ObjectName.Value);
            Finish();

        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ActiveScenePresetEffectObject : FsmStateAction
    {
        [Tooltip("Effect Object的prefab名称")]
        [RequiredField]
        public FsmString ObjectName;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(ObjectName.Value))
            {
                Finish();
                return;
            }


            // Works by name only and returns no GameObject. Use GetScenePresetEffectObject when a
            // reference is needed.
            LevelObjectManager.ActiveSceneEffectObject(ObjectName.Value);
            Finish();

        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class DeactiveScenePresetEffectObject : FsmStateAction
    {
        [Tooltip("Effect Object的prefab名称")]
        [RequiredField]
        public FsmString ObjectName;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(ObjectName.Value))
            {
                Finish();
                return;
            }


            LevelObjectManager.DeactiveSceneEffectObject(ObjectName.Value);
            Finish();

        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class DeactiveAllScenePresetEffectObject : FsmStateAction
    {
        public override void OnEnter()
        {

            // Takes no input and always calls the manager.
            LevelObjectManager.DeactiveAllSceneEffectObject();
            Finish();

        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SendLevelFsmEventToOtherFsm : FsmStateAction
    {

        [RequiredField]
        [Tooltip("Event.")]
        public FsmEvent sendEvent;

        public override void OnEnter()
        {
            // An unset or empty event is skipped. Only the event's name is forwarded, not the
            // FsmEvent itself.
            if (!FsmEvent.IsNullOrEmpty(sendEvent))
            {
                // Fsm.Owner, the component running this FSM, is passed along with the name.
                // SendLevelFsmEvent below sends the same name without it.
                LevelMainLogicModule.SendLevelFsmEventOther(Fsm.Owner, sendEvent.Name);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelFsmIntParameterToOtherFsm : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [Tooltip("Parameter")]
        [RequiredField]
        public FsmInt Parameter;

        public override void OnEnter()
        {
            // A blank name skips the call. The value itself is read even if its variable is unset.
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Fsm.Owner and the name come before the value, and C# picks the overload from the
                // value's static type, here int. The sibling ToOtherFsm setters differ only in
                // that type.
                LevelMainLogicModule.SetLevelFsmParameterOther(Fsm.Owner, ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SetLevelFsmBoolParameterToOtherFsm : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmBool Parameter;


        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Same pattern, but the bool overload is chosen.
                LevelMainLogicModule.SetLevelFsmParameterOther(Fsm.Owner, ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SetLevelFsmFloatParameterToOtherFsm : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmFloat Parameter;


        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Same pattern, but the float overload is chosen. The value is passed without
                // rounding or range checks.
                LevelMainLogicModule.SetLevelFsmParameterOther(Fsm.Owner, ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelFsmStringParameterToOtherFsm : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmString Parameter;


        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // A null or empty string value is still forwarded, because only the name is
                // checked.
                LevelMainLogicModule.SetLevelFsmParameterOther(Fsm.Owner, ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SetLevelFsmVector3ParameterToOtherFsm : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmVector3 Parameter;


        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Same pattern, but the Vector3 overload is chosen.
                LevelMainLogicModule.SetLevelFsmParameterOther(Fsm.Owner, ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelFsmGameObjectParameterToOtherFsm : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmGameObject Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // A null GameObject value is forwarded as is, because only the name is checked.
                LevelMainLogicModule.SetLevelFsmParameterOther(Fsm.Owner, ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SendLevelFsmEvent : FsmStateAction
    {

        [RequiredField]
        [Tooltip("Event.")]
        public FsmEvent sendEvent;

        public override void OnEnter()
        {
            if (!FsmEvent.IsNullOrEmpty(sendEvent))
            {
                // Unlike SendLevelFsmEventToOtherFsm, no owner is passed, only the event name.
                LevelMainLogicModule.SendLevelFsmEvent(sendEvent.Name);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SetLevelFsmIntParameter : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [Tooltip("Parameter")]
        [RequiredField]
        public FsmInt Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Same name check and int overload as the ToOtherFsm version, but without the
                // Fsm.Owner argument.
                LevelMainLogicModule.SetLevelFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelFsmBoolParameter : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [Tooltip("Parameter")]
        [RequiredField]
        public FsmBool Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Bool overload, with the same name-only check.
                LevelMainLogicModule.SetLevelFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SetLevelFsmFloatParameter : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmFloat Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Float overload; the value is not clamped.
                LevelMainLogicModule.SetLevelFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelFsmStringParameter : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmString Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // String overload; a null or empty value is still forwarded.
                LevelMainLogicModule.SetLevelFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }
    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelFsmVector3Parameter : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [Tooltip("Parameter")]
        [RequiredField]
        public FsmVector3 Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // Vector3 overload, with the same name-only check.
                LevelMainLogicModule.SetLevelFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class SetLevelFsmGameObjectParameter : FsmStateAction
    {
        [Tooltip("Parameter Name")]
        [RequiredField]
        public FsmString ParameterName;

        [RequiredField]
        [Tooltip("Parameter")]
        public FsmGameObject Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                // GameObject overload. An unset or destroyed object still reaches the module,
                // because only the name is checked.
                LevelMainLogicModule.SetLevelFsmParameter(ParameterName.Value, Parameter.Value);
            }
            Finish();
        }
    }

}
