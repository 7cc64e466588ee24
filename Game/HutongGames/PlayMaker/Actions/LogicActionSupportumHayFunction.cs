/*
 * PlayMaker state actions for an action RPG, each doing all its work in OnEnter and calling Finish
 * on every path, so none stays running across frames. One action resolves a character from a
 * string ID and reports who last hurt it. Others toggle joystick and input through static
 * managers, or pass camera values unchanged to the cMainCameraManager.Instance singleton. A few
 * fire guide and dialogue events through NotifyCenter. The movement and rotation actions check
 * their inputs, get or add a motion component on the target object, activate the object and hand
 * the values to that component's StartAction.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Looks up a character by its string ID and asks it which character last hurt it. The answer
    /// goes into three outputs. IsValid is the flag to check before the other two are trusted.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class QueryMasterLastHurtEventInfoByIDStr : FsmStateAction
    {
      
        /// <summary>
        /// Read as a string ID and turned into a ulong through cCharacterManager. A null or empty
        /// string, or a conversion that yields 0, ends the action with the default outputs.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmString MasterID;

        /// <summary>
        /// Receives the hurter's string ID, or cCharacterManager.ErrorUniqueCharacterIDStr when
        /// there is no hurter or the lookup fails.
        /// </summary>
        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmString IDStr;

        /// <summary>
        /// Receives the time value that QueryHurter writes through its ref argument. It stays
        /// float.MaxValue whenever IsValid is false.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmFloat HurtTimeLenght;

        /// <summary>
        /// True only when the character was found and QueryHurter returned a nonzero hurter ID.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmBool IsValid;

        public override void OnEnter()
        {
            // The failure values are written first, so each early return below leaves consistent
            // outputs rather than values left over from an earlier entry into the state.
            IDStr.Value = cCharacterManager.ErrorUniqueCharacterIDStr;
            IsValid.Value = false;
            HurtTimeLenght.Value = float.MaxValue;

            if (string.IsNullOrEmpty(MasterID.Value))
            {
                Finish();
                return;
            }
            ulong masterID = cCharacterManager.GetCharacterUlongIDFromStringID(MasterID.Value);
            // A ulong ID of 0 is how this code marks "no character", both here and for the hurter
            // ID below.
            if (masterID == 0)
            {
                Finish();
                return;
            }
            // The lookup can give null even for a nonzero ID, and master is used right after, so
            // the null check has to come first.
            iCharacterControllerBaseInterface master = cCharacterManager.GetCharacterInAllGroup(masterID);
            if (master==null)
            {
                Finish();
                return;
            }

            // QueryHurter is given MaxValue as its starting value. Whatever it leaves in this
            // variable is only copied out when the returned ID is nonzero.
            float targetKeepTimeLenght = float.MaxValue;
            ulong hurterUlongID = master.QueryHurter(ref targetKeepTimeLenght);
            // For example, if QueryHurter returns 0 and sets the time to 3, the outputs keep the
            // error ID, false and float.MaxValue. The 3 is dropped.
            if(hurterUlongID!=0)
            {
                IDStr.Value = cCharacterManager.GetCharacterStringIDFromUlongID(hurterUlongID);
                IsValid.Value = true;
                HurtTimeLenght.Value = targetKeepTimeLenght;
            }

            Finish();
        }

    }

    /// <summary>
    /// Passes the template number to GameEntityManager.VerifyAliveBattleEntity and stores the bool
    /// it returns. No check is made on the number here.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class VerifyHasAliveBattleEntity : FsmStateAction
    {

        [Tooltip("")]
        [RequiredField]
        public FsmInt EntityTemplate;

        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmBool HasAliveEntity;

        public override void OnEnter()
        {
            HasAliveEntity.Value = GameEntityManager.VerifyAliveBattleEntity(EntityTemplate.Value);
            Finish();
        }
    }

    /// <summary>
    /// DisableJoyStick and EnableJoyStick below differ only in the bool passed to
    /// JoystickSystem.SetJoystickActive.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisableJoyStick : FsmStateAction
    {
        public override void OnEnter()
        {
            JoystickSystem.SetJoystickActive(false);
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class EnableJoyStick : FsmStateAction
    {
        public override void OnEnter()
        {
            JoystickSystem.SetJoystickActive(true);
            Finish();
        }
    }

    /// <summary>
    /// Calls only InputSystemManager.Disable. The DisableManualInput flag and the joystick are left
    /// alone, unlike DisableManualCommandInput.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisableManualInputUI : FsmStateAction
    {
        public override void OnEnter()
        {
            InputSystemManager.Disable();
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class EnableManualInputUI : FsmStateAction
    {
        public override void OnEnter()
        {
            InputSystemManager.Enable();
            Finish();
        }
    }

    /// <summary>
    /// Reverses DisableManualCommandInput for the flag and the joystick. It does not call
    /// JoystickController.Reset, which only the disable path uses.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class EnableManualCommandInput : FsmStateAction
    {
        public override void OnEnter()
        {
            InputSystemManager.DisableManualInput = false;
            JoystickSystem.Enable();
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisableManualCommandInput : FsmStateAction
    {
        public override void OnEnter()
        {
            // Three separate systems are touched: the manual-input flag, the joystick system and
            // the joystick controller's state. Enabling later restores only the first two.
            InputSystemManager.DisableManualInput = true;
            JoystickSystem.Disable();
            JoystickController.Reset();
            Finish();
        }
    }

    /// <summary>
    /// DeactivedMainCamera and ActiveMainCamera below each make one call on the cMainCameraManager
    /// singleton with no arguments.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DeactivedMainCamera : FsmStateAction
    {
        public override void OnEnter()
        {
            cMainCameraManager.Instance.DeactiveMainCamera();
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ActiveMainCamera : FsmStateAction
    {
        public override void OnEnter()
        {
            cMainCameraManager.Instance.ActiveMainCamera();
            Finish();
        }
    }

    /// <summary>
    /// The manual scene-movie camera pair below works the same way, with one argument-free call to
    /// the camera manager for each direction.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ManualActiveSceneMovieCamera : FsmStateAction
    {
        public override void OnEnter()
        {
            cMainCameraManager.Instance.ManualActiveSceneMovieCamera();
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ManualDeactiveSceneMovieCamera : FsmStateAction
    {
        public override void OnEnter()
        {
            cMainCameraManager.Instance.ManualDeactiveSceneMovieCamera();
            Finish();
        }
    }

    /// <summary>
    /// Position and LookAt are passed straight to the camera manager. Nothing checks them for
    /// IsNone or zero first.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SetSceneMovieCameraParameter : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Position;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 LookAt;

        public override void OnEnter()
        {
            cMainCameraManager.Instance.SetSceneMovieCameraParameter(Position.Value, LookAt.Value);
            Finish();
        }
    }

    /// <summary>
    /// Starts a named scene-camera movie and finishes at once, without waiting for the movie to
    /// end. StopSceneCameraMovie below stops it from another state.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlaySceneCameraMovie : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString MovieName;

        /// <summary>
        /// HideUICamera, SameAsAnimationLenght and ShowBattleEntity are plain bools, not Fsm
        /// variables. They are set in the action's inspector and cannot be bound to FSM variables.
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public bool HideUICamera;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat HideUICameraTimeLenght;

        [Tooltip("")]
        [RequiredField]
        public bool SameAsAnimationLenght;

        [Tooltip("")]
        [RequiredField]
        public bool ShowBattleEntity;

        public override void OnEnter()
        {
            // The five values are passed in field order. MovieName is not checked for IsNone or
            // empty here.
            cMainCameraManager.Instance.PlaySceneCameraMovie(MovieName.Value, HideUICamera, HideUICameraTimeLenght.Value, SameAsAnimationLenght, ShowBattleEntity);
            Finish();
        }

    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class StopSceneCameraMovie : FsmStateAction
    {
        public override void OnEnter()
        {
            cMainCameraManager.Instance.StopSceneCameraMovie();
            Finish();
        }

    }

    /// <summary>
    /// The FOV is passed as given. This action does no clamping or range check.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SetMainCameraFOV : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat FOV;

        public override void OnEnter()
        {
            cMainCameraManager.Instance.SetCameraFov(FOV.Value);
            Finish();
        }
    }

    /// <summary>
    /// Activation and deactivation of camera parameter groups go through the static
    /// CameraControlParameterContainer, not the camera manager singleton, and are keyed by an int
    /// group ID.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ActivedSceneCameraControlParameterGroup : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt GroupID;

        public override void OnEnter()
        {
            CameraControlParameterContainer.ActivedSceneCameraParameterGroup(GroupID.Value);
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DectivedSceneCameraControlParameterGroup : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt GroupID;

        public override void OnEnter()
        {
            CameraControlParameterContainer.DectivedSceneCameraParameterGroup(GroupID.Value);
            Finish();
        }
    }

    /// <summary>
    /// SetMainCameraRelativelyPosition and the LookAt variant below each send one offset.
    /// SetMainCameraRelativelyData sends both offsets in one call.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SetMainCameraRelativelyPosition : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 DeltaPosition;

        public override void OnEnter()
        {
            cMainCameraManager.Instance.SetCameraRelativelyPosition(DeltaPosition.Value);
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SetMainCameraRelativelyLookAt : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 DeltaLookAt;

        public override void OnEnter()
        {
            cMainCameraManager.Instance.SetCameraRelativelyLookAt(DeltaLookAt.Value);
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SetMainCameraRelativelyData : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 DeltaPosition;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 DeltaLookAt;

        public override void OnEnter()
        {
            cMainCameraManager.Instance.SetCameraRelatively(DeltaPosition.Value, DeltaLookAt.Value);
            Finish();
        }
    }

    /// <summary>
    /// Sends both offsets and an FOV in one call to the rider-mode method.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class EnableMainCameraEquipRiderModeGlobalRelativelyData : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 DeltaPosition;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 DeltaLookAt;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat FOV;

        public override void OnEnter()
        {
            cMainCameraManager.Instance.EnableMainCameraEquipRiderModeGlobalRelativelyData(DeltaPosition.Value,DeltaLookAt.Value,FOV.Value);
            Finish();
        }
    }

    /// <summary>
    /// Plays a radial blur on the scene camera. If any of the four required floats is None, the
    /// action finishes without playing anything.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlaySceneCameraRadialBlurEffect : FsmStateAction
    {

        [Tooltip("")]
        [RequiredField]
        public FsmFloat DurationTime;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurFadeinTime;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat BlurFadeOutTime;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurStrength;

        [Tooltip("")]
        public FsmBool OnlyManual;


        public override void OnEnter()
        {
            // The four IsNone checks come before the single call, so the effect is never started
            // with a partly filled set of values.
            if (DurationTime.IsNone)
            {
                Finish();
                return;
            }

            if (BlurFadeinTime.IsNone)
            {
                Finish();
                return;
            }

            if (BlurFadeOutTime.IsNone)
            {
                Finish();
                return;
            }

            if (BlurStrength.IsNone)
            {
                Finish();
                return;
            }
            
            // Arguments go in order: duration, fade-in, fade-out, strength. The values themselves
            // are not range-checked here.
            cMainCameraManager.Instance.SceneCameraPlayRadialBlurEffect(DurationTime.Value, BlurFadeinTime.Value, BlurFadeOutTime.Value, BlurStrength.Value);
            Finish();
        }

    }

    // 设置引导进度
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class SetNewGuide : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString NewGuide;

        public override void OnEnter()
        {
            // The guide string is sent as the payload of an IEvento under the LevelMessage event
            // type. Whatever handles that type decides what the string means.
            NotifyCenter.FireEvent(IEventType.LevelMessage, new IEvento(NewGuide.Value));
            Finish();
        }
    }

    // 查询引导进度
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class QueryNewUserGuideMark : FsmStateAction
    {
        /// <summary>
        /// 引导进度
        /// </summary>
        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmInt mark;

        public override void OnEnter()
        {
            // Copies the step value returned by UIDataMgr.Ins.Guide.GetGuideSept into the output
            // variable.
            mark.Value = UIDataMgr.Ins.Guide.GetGuideSept();
            Finish();
        }
    }

    // 除了界面消息得处理以外，统一对动画和表情的处理
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class UIShowIsEnd : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt NewGuide;

        /// <summary>
        /// The order matters here. HeroPlayEnd is checked against IsPlaying before IsPlaying is
        /// cleared. If the reset moved above the check, HeroPlayEnd would fire on every entry.
        /// </summary>
        public override void OnEnter()
        {
            // 角色对话结束推送
            if (!UIDataMgr.Ins.HeroData.IsPlaying)
            {
                // Fires only if IsPlaying was already false on entry. If it was true, no
                // HeroPlayEnd is sent, and the flag is simply cleared further down.
                NotifyCenter.FireEvent(IEventType.HeroPlayEnd, new IEventTalkID(1));
            }

            // 龙语角色播放结束
            NotifyCenter.FireEvent(IEventType.BeastPlayEnd, new IEventTalkID(1));

            // 剧情动画结束状态还原
            UIDataMgr.Ins.HeroData.IsPlaying = false;

            // Set on every entry, whatever IsPlaying was.
            UICommon.AnimationIsEnd = true;


            Finish();
        }
    }

    /// <summary>
    /// Hands the object to an ObjectAutoDirectByVelocity component. It adds that component if it is
    /// missing, activates the object and starts the component.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoDirectByVelocity : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            // Get-or-add keeps one component per object. Entering the state again restarts the
            // same component instead of stacking new ones.
            ObjectAutoDirectByVelocity controler = MoveObject.Value.GetComponent<ObjectAutoDirectByVelocity>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoDirectByVelocity>();
            }

            // In Unity, a component added to an inactive object gets its Awake only when the
            // object is activated. Activating before StartAction makes sure Awake has run first.
            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            controler.StartAction();
            Finish();
        }

    }

    /// <summary>
    /// Moves the object forward at Speed through an ObjectAutoMoveFroward component, which it gets
    /// or adds the same way AutoDirectByVelocity does.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoMoveForward : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Speed;


        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if(Speed.IsNone)
            {
                Finish();
                return;
            }

            // Only exactly 0 is rejected. A negative value such as -2 still reaches StartAction.
            if(Speed.Value==0.0f)
            {
                Finish();
                return;
            }
            

            ObjectAutoMoveFroward controler = MoveObject.Value.GetComponent<ObjectAutoMoveFroward>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoMoveFroward>();
            }

            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            controler.StartAction(Speed.Value);
            Finish();
        }

    }

    /// <summary>
    /// Like AutoMoveForward, but the speed goes from StartSpeed to EndSpeed over AccelerateTime,
    /// using its own component type.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoMoveForwardWithAccelerate : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat StartSpeed;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat EndSpeed;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat AccelerateTime;


        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if (StartSpeed.IsNone)
            {
                Finish();
                return;
            }

            if (EndSpeed.IsNone)
            {
                Finish();
                return;
            }

            // Only the case where both speeds are 0 is rejected. For example, 0 to 5 over 2
            // seconds is accepted, and so is 5 to 0.
            if (StartSpeed.Value == 0 && EndSpeed.Value == 0)
            {
                Finish();
                return;
            }

            if(AccelerateTime.IsNone)
            {
                Finish();
                return;
            }

            // Zero and negative times stop the action here, so the component is never given a
            // duration of 0 or less.
            if(AccelerateTime.Value<=0.0f)
            {
                Finish();
                return;
            }
            

            ObjectAutoMoveForwardWithAccelerate controler = MoveObject.Value.GetComponent<ObjectAutoMoveForwardWithAccelerate>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoMoveForwardWithAccelerate>();
            }

            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            controler.StartAction(StartSpeed.Value, EndSpeed.Value,AccelerateTime.Value);
            Finish();
        }

    }

    /// <summary>
    /// Aims the object at TargetPosition and then reuses the same ObjectAutoMoveFroward component
    /// as AutoMoveForward. Running either action on one object drives a single shared component.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoMoveForwardToTarget : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Speed;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 TargetPosition;


        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if (Speed.IsNone)
            {
                Finish();
                return;
            }

            if (Speed.Value == 0.0f)
            {
                Finish();
                return;
            }

            if (TargetPosition.IsNone)
            {
                Finish();
                return;
            }

            ObjectAutoMoveFroward controler = MoveObject.Value.GetComponent<ObjectAutoMoveFroward>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoMoveFroward>();
            }

            // The object is aimed once, before it moves. Only Speed reaches the controller, so
            // TargetPosition sets the heading and is not passed on.
            MoveObject.Value.transform.LookAt(TargetPosition.Value);


            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            controler.StartAction(Speed.Value);
            Finish();
        }

    }

    /// <summary>
    /// Turns the object to face InitialDirect at once, then has ObjectAutoSmoothRotateTo turn it
    /// toward EndDirect at Speed.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoSmoothRotateToWithStartDirect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 InitialDirect;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Speed;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 EndDirect;


        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if (Speed.IsNone)
            {
                Finish();
                return;
            }

            if (Speed.Value == 0.0f)
            {
                Finish();
                return;
            }

            if (InitialDirect.IsNone)
            {
                Finish();
                return;
            }

            // A zero vector has no direction, so both direction inputs are rejected when they
            // equal Vector3.zero.
            if (InitialDirect.Value== Vector3.zero)
            {
                Finish();
                return;
            }


            if (EndDirect.IsNone)
            {
                Finish();
                return;
            }

            if (EndDirect.Value==Vector3.zero)
            {
                Finish();
                return;
            }
            

            // This is the same component type AutoSmoothRotateTo uses, so both actions drive one
            // shared component on a given object.
            ObjectAutoSmoothRotateTo controler = MoveObject.Value.GetComponent<ObjectAutoSmoothRotateTo>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoSmoothRotateTo>();
            }


            Quaternion newQuaternion = Quaternion.identity;
            // SetFromToRotation builds the turn from the current forward to InitialDirect, and the
            // result is applied on top of the current rotation, so the object faces InitialDirect
            // whatever its rotation was before.
            newQuaternion.SetFromToRotation(MoveObject.Value.transform.forward,InitialDirect.Value);
            MoveObject.Value.transform.rotation = newQuaternion * MoveObject.Value.transform.rotation;


            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            // The argument order is EndDirect then Speed, which is the reverse of the field order
            // above.
            controler.StartAction(EndDirect.Value,Speed.Value);
            Finish();
        }

    }

    /// <summary>
    /// Turns the object to face InitialDirect at once, then has ObjectAutoSmoothRotateToLockTarget
    /// turn it toward TargetPosition at Speed.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoSmoothRotateToLockedTargetWithStartDirect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 InitialDirect;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Speed;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 TargetPosition;


        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if (Speed.IsNone)
            {
                Finish();
                return;
            }

            if (Speed.Value == 0.0f)
            {
                Finish();
                return;
            }

            if (InitialDirect.IsNone)
            {
                Finish();
                return;
            }

            if (InitialDirect.Value == Vector3.zero)
            {
                Finish();
                return;
            }

            // TargetPosition is only checked for None, not for zero, because it is a point, and
            // the origin is a valid target.
            if (TargetPosition.IsNone)
            {
                Finish();
                return;
            }

            ObjectAutoSmoothRotateToLockTarget controler = MoveObject.Value.GetComponent<ObjectAutoSmoothRotateToLockTarget>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoSmoothRotateToLockTarget>();
            }


            Quaternion newQuaternion = Quaternion.identity;
            // The rotation from the current forward to InitialDirect is multiplied onto the current
            // one, so the start facing is InitialDirect whatever the object's rotation was before
            // this step.
            newQuaternion.SetFromToRotation(MoveObject.Value.transform.forward, InitialDirect.Value);
            MoveObject.Value.transform.rotation = newQuaternion * MoveObject.Value.transform.rotation;


            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            // Shares its component type with AutoSmoothRotateToLockedTarget. It passes the target
            // point and speed the same way.
            controler.StartAction(TargetPosition.Value, Speed.Value);
            Finish();
        }

    }

    /// <summary>
    /// Like AutoSmoothRotateToWithStartDirect, but without the initial snap. The turn toward
    /// EndDirect starts from the object's current facing.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoSmoothRotateTo : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;
        
        [RequiredField]
        [Tooltip("")]
        public FsmFloat Speed;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 EndDirect;


        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if (Speed.IsNone)
            {
                Finish();
                return;
            }

            if (Speed.Value == 0.0f)
            {
                Finish();
                return;
            }

            if (EndDirect.IsNone)
            {
                Finish();
                return;
            }

            if (EndDirect.Value == Vector3.zero)
            {
                Finish();
                return;
            }


            ObjectAutoSmoothRotateTo controler = MoveObject.Value.GetComponent<ObjectAutoSmoothRotateTo>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoSmoothRotateTo>();
            }


            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            // A zero Speed or a zero or None EndDirect has already ended the action, so only
            // usable values get here.
            controler.StartAction(EndDirect.Value, Speed.Value);
            Finish();
        }

    }

    /// <summary>
    /// Like AutoSmoothRotateToLockedTargetWithStartDirect, but without the initial snap. The turn
    /// toward TargetPosition starts from the current facing.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class AutoSmoothRotateToLockedTarget : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat Speed;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 TargetPosition;


        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }
            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if (Speed.IsNone)
            {
                Finish();
                return;
            }

            if (Speed.Value == 0.0f)
            {
                Finish();
                return;
            }

            if (TargetPosition.IsNone)
            {
                Finish();
                return;
            }

            ObjectAutoSmoothRotateToLockTarget controler = MoveObject.Value.GetComponent<ObjectAutoSmoothRotateToLockTarget>();
            if (controler == null)
            {
                controler = MoveObject.Value.AddComponent<ObjectAutoSmoothRotateToLockTarget>();
            }



            if (!MoveObject.Value.activeSelf)
            {
                MoveObject.Value.SetActive(true);
            }

            // The target point is fixed when the state is entered. A target that moves later is
            // not followed by this action.
            controler.StartAction(TargetPosition.Value, Speed.Value);
            Finish();
        }

    }
   

}
