/*
 * Holds the game's global camera state and routes camera requests to the components that do the
 * work. cMainCameraManager keeps static references to the main camera, its follow, blur and proxy
 * controllers, its PlayMaker FSM and an optional scene movie camera. Most public methods check
 * render quality or null and then forward to one of these, or send a named event to the FSM. Init
 * must run first: it builds the four culling masks and instantiates the camera hierarchy from
 * Resources, while nothing in this class assigns the controller fields, so they must be set before
 * the methods that use them. The other classes are lazily created singletons that load scenes by
 * name or ID, create a hidden input GameObject, and expose a version update entry point.
 */
using System;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Instance methods here read and write static fields, so every instance, including the one from
/// Instance, shares the same camera, controllers and flags; only mMainCameraMode and mMovieCamera
/// are per instance.
/// </summary>
public class cMainCameraManager
{
    /// <summary>
    /// The chosen value is stored by the Mode setter and handed to the proxy controller; a new
    /// manager starts in MAINCITYMODE.
    /// </summary>
    public enum CameraMode
    {
        // 挑战副本下的跟随相机模式
        CHALLENGEMODE = 0,
        // 主城下的跟随模式
        MAINCITYMODE = 1,
    }
    /// <summary>
    /// 主相机上挂的控制脚本的预设名称
    /// </summary>
    public static readonly string mMainCameraContorllerAssetName = "MainCamera";

    #region -- 面向对象的常数依赖(Object Name And Path)

    public readonly static string mCameraLookPointName = "CameraLookPoint";
    public readonly static string mCameraPositionName = "CameraPosition";

    /// <summary>
    /// Main Camera 物件的名称
    /// </summary>
    public readonly static string mMainCameraObjectName = "MainCamera";
    /// <summary>
    /// Move 物件的名称
    /// </summary>
    public readonly static string mMainCameraMoveObjectName = "Move";
    /// <summary>
    /// MovieCamera 物件的名称
    /// 电影相机下挂的脚本的预设名称
    /// </summary>
    public readonly static string mMovieCameraObjectName = "MovieCamera";

    /// <summary>
    /// 根据Condition控制事件变更
    /// </summary>
    public readonly static string CameraMovieIDFsmName_Mode0 = "CameraMovie_MovieID_Mode0";
    /// <summary>
    /// 镜头绑定最近的点
    /// </summary>
    public readonly static string CameraMovieIDFsmName_Mode1 = "CameraMovie_MovieID_Mode1";
    /// <summary>
    /// 站前绑定第一个点
    /// </summary>
    public readonly static string CameraMovieIDFsmName_Mode2 = "CameraMovie_MovieID_Mode2";
    public readonly static string CenterPosition_Vector3 = "CenterPosition";
    public readonly static string CenterPositionLocal_Vector3 = "CenterPositionLocal";
    public readonly static string RadiusFactor_Float = "RadiusFactor";
    /// <summary>
    /// These names are passed as strings to the camera FSM: ShakeCameraCount is written by
    /// ShakeCamera, and the two events are sent by PlayCameraVictory, StopCameraVictory and
    /// RestoreCameraToStandard, so each must match the name defined in that FSM.
    /// </summary>
    public readonly static string ShakeCameraCount_int = "ShakeCameraCount";
    public static readonly string CameraAction_Victory_Event = "CameraAction_Victory_Event";
    public readonly static string RestoreCameraToStandard_Event = "RestoreCameraToStandard_Event";

    //kept.
    private static readonly string mShakeActionModuleName = "ShakeAction";
    #endregion

    #region -- Get Controller

    //保存MainCameraHierarchyRoot的对象引用
    private static GameObject mMainCameraHierarchyRootGameObjectRef = null;
    /// <summary>
    /// Returns the root instantiated by Init; null until Init has run.
    /// </summary>
    public GameObject CameraHierarchyRoot
    {
        get
        {
            return mMainCameraHierarchyRootGameObjectRef;
        }
    }

    /// <summary>
    /// Not assigned by Init, so it stays null until outside code sets it; members reading it guard
    /// against null, except MainCameraTransform.
    /// </summary>
    public static Camera mMainCamera = null;
    public static GameObject mMainCameraPositionDummy = null;
    public Transform MainCameraTransform
    {
        get
        {
            // No null check here, so this throws NullReferenceException while mMainCamera is
            // unset.
            return mMainCamera.transform;
        }
    }

    public static Camera MainCamera
    {
        get
        {
            return mMainCamera;
        }
    }

    public static GameObject mMainCameraLookAtDummy = null;
    public static GameObject MainCameraPosition
    {
        get
        {
            return mMainCameraPositionDummy;
        }
    }

    /// <summary>
    /// StopCameraMovie, StopCameraVictory, StopCameraAction and the float-moved methods dereference
    /// this without a check; only PlayMotionBlurEffect tests it for null first.
    /// </summary>
    public static CameraSmoothFollow CameraSmoothFollowController = null;
    public static RadialBlurAgent RadialBlurController = null;
    public static MotionBlur BlurController = null;

    /// <summary>
    /// Carries out position, FOV, mode and reset requests. The relative-position, FOV and rider
    /// setters skip the call when it is null, but Mode, NeedResetCamera,
    /// SetChallengeCameraFollowAngle, the victory, restore and activation methods call it directly
    /// and throw if it is unset.
    /// </summary>
    public static CameraProxyController mCameraProxyController = null;
    /// <summary>
    /// PlayMaker FSM on the main camera; shake, victory and restore requests reach it only as named
    /// events and parameters through PMHelper.
    /// </summary>
    public static PlayMakerFSM mMainCameraFsmController = null;
    public static PlayMakerFSM MainCameraFsmController
    {
        get { return mMainCameraFsmController; }
    }
    #endregion

    //Camera Root Hierarchy
    public GameObject mMovieCamera;

    //kept to limit change in upper Entities(ex:UISystem).
    //当前相机模式
    private CameraMode mMainCameraMode = CameraMode.MAINCITYMODE;
    /// <summary>
    /// The proxy controller must be assigned before this is set, since the setter calls it
    /// unguarded.
    /// </summary>
    public CameraMode Mode
    {
        get
        {
            return mMainCameraMode;
        }
        set
        {
            // The field is written before ChangeCameraMode runs, so anything reading Mode during
            // that call already sees the new value.
            mMainCameraMode = value;
            mCameraProxyController.ChangeCameraMode();
        }
    }
    public static bool ManualMainCameraControlMode = false;
    /// <summary>
    /// Set true by PlayCameraVictory and false by StopCameraVictory; while true, ShakeCamera
    /// returns at once.
    /// </summary>
    public static bool VictoryMovieIsProcess = false;
    /// <summary>
    /// Set to true by EnableMainCameraEquipRiderModeGlobalRelativelyData when the proxy exists;
    /// this class never sets it back to false.
    /// </summary>
    public static bool EnableMainCameraEquipRiderModeGlobalParameter = false;
    //////////////////////////////////////////////////////////////////////////////

    private static SceneMovieCameraController mSceneCameraController = null;
    /// <summary>
    /// The only controller reference here with a public setter; every scene-camera method checks it
    /// for null and does nothing without it.
    /// </summary>
    public static SceneMovieCameraController SceneCameraController
    {
        get { return mSceneCameraController; }
        set { mSceneCameraController = value; }
    }
    /// <summary>
    /// Picks the camera currently rendering: the main camera wins if it exists and is enabled,
    /// otherwise the scene movie camera if it exists and is enabled, otherwise null. Example: main
    /// camera disabled while a cutscene's bound camera is enabled returns the bound camera.
    /// </summary>
    public static Camera ActivedCamera
    {
        get
        {
            if (mMainCamera != null && mMainCamera.enabled)
            {
                return mMainCamera;
            }
            // Using BindCamera as a bool relies on UnityEngine.Object's conversion, which is false
            // for both null and destroyed objects.
            if (SceneCameraController != null && SceneCameraController.BindCamera && SceneCameraController.BindCamera.enabled)
            {
                return SceneCameraController.BindCamera;
            }

            return null;
        }
    }
    public static bool MainCameraState
    {
        // Reports false rather than throwing when no main camera has been assigned.
        get { return mMainCamera == null ? false : mMainCamera.enabled; }
    }
    /// <summary>
    /// Returns before touching anything on low-quality or low-memory devices, so no blur starts
    /// there; with a null RadialBlurController the call also does nothing.
    /// </summary>
    public void PlayRadialBlurEffect(float durationTime = 3f, float blurFadeinTime = 1f, float blurFadeOutTime = 0f, float blurStrength = 0.8f)
    {
        if (RenderQualityManager.IsLowLevel() || RenderQualityManager.IsLowMemoryMachine())
        {
            return;
        }
        if (RadialBlurController != null)
        {
            if (RadialBlurController.enabled)
            {
                // Switching the component off before writing the values and back on afterwards
                // means every call passes through a disabled state and is enabled with the new
                // values, even when a blur is already playing.
                RadialBlurController.enabled = false;
            }
            RadialBlurController.durationTime = durationTime;
            RadialBlurController.blurFadeinTime = blurFadeinTime;
            RadialBlurController.blurFadeOutTime = blurFadeOutTime;
            RadialBlurController.blurStrength = blurStrength;
            if (!RadialBlurController.enabled)
            {
                RadialBlurController.enabled = true;
            }
        }
    }

    /// <summary>
    /// Same quality gate as the radial blur; the blur itself is applied by the follow controller.
    /// </summary>
    public void PlayMotionBlurEffect(float blurAmount = 0.8f, bool _extraBlur = false, float _fadeOutSpeed = 0.6f)
    {
        if (RenderQualityManager.IsLowLevel() || RenderQualityManager.IsLowMemoryMachine())
        {
            return;
        }
        if (CameraSmoothFollowController != null)
        {
            CameraSmoothFollowController.PlayMotionBlurEffect(blurAmount, _extraBlur, _fadeOutSpeed);
        }
    }

    /// <summary>
    /// Forwards to the proxy; like the three relative setters below, silently ignored while the
    /// proxy is unassigned.
    /// </summary>
    public void SetCameraFov(float fov)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraFov(fov);
        }
    }

    public void SetCameraRelativelyPosition(Vector3 _relativelyPosition)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraRelativelyPosition(_relativelyPosition);
        }
    }

    public void SetCameraRelativelyLookAt(Vector3 _relativelyLookAt)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraRelativelyLookAt(_relativelyLookAt);
        }
    }

    public void SetCameraRelatively(Vector3 _relativelyPosition, Vector3 _relativelyLookAt)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraRelatively(_relativelyPosition, _relativelyLookAt);
        }
    }

    /// <summary>
    /// The global flag is set only when the proxy exists, so a call made before the proxy is
    /// assigned leaves the flag false and sends nothing.
    /// </summary>
    public void EnableMainCameraEquipRiderModeGlobalRelativelyData(Vector3 _relativelyPosition, Vector3 _relativelyLookAt, float _FOV)
    {
        if (mCameraProxyController != null)
        {
            EnableMainCameraEquipRiderModeGlobalParameter = true;
            mCameraProxyController.EnableMainCameraEquipRiderModeGlobalRelativelyData(_relativelyPosition, _relativelyLookAt, _FOV);
        }
    }

    /// <summary>
    /// No null guard, unlike the setters above, so calling before the proxy is assigned throws.
    /// </summary>
    public void NeedResetCamera()
    {
        mCameraProxyController.NeedResetCamera();
    }

    public void SetChallengeCameraFollowAngle(float _eulerAngleYDelta)
    {
        mCameraProxyController.SetChallengeCameraFollowAngle(_eulerAngleYDelta);
    }

    /// <summary>
    /// DelinkCameraRoot has an empty body, so the work is the FSM event plus proxy restore in
    /// RestoreCameraToStandard, then re-enabling smooth follow and showing the HUD target again.
    /// </summary>
    public void StopCameraMovie()
    {
        DelinkCameraRoot();
        RestoreCameraToStandard();
        if (!CameraSmoothFollowController.enabled)
        {
            CameraSmoothFollowController.enabled = true;
        }
        // Only the HUD component is checked; AllWndInstance.Instance.BattleWndInstance itself is
        // dereferenced without a check.
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.ShowTarget(true);
        }
    }

    /// <summary>
    /// Order: the proxy switches to victory mode, then the FSM gets the victory event, then the
    /// flag is raised; from then on ShakeCamera is ignored until StopCameraVictory.
    /// </summary>
    public void PlayCameraVictory()
    {
        mCameraProxyController.ResetCameraToVictoyMode();
        PMHelper.SendEvent(mMainCameraFsmController, CameraAction_Victory_Event);
        VictoryMovieIsProcess = true;
    }

    /// <summary>
    /// Clears the victory flag before restoring, so shakes are accepted again once this returns;
    /// smooth follow is re-enabled last.
    /// </summary>
    public void StopCameraVictory()
    {
        PMHelper.SendEvent(mMainCameraFsmController, RestoreCameraToStandard_Event);
        VictoryMovieIsProcess = false;
        RestoreCameraToStandard();
        if (!CameraSmoothFollowController.enabled)
        {
            CameraSmoothFollowController.enabled = true;
        }
    }

    /// <summary>
    /// Same quality gate and off-write-on sequence as PlayRadialBlurEffect, but on the scene movie
    /// camera's own RadialBlurAgent, read fresh from SceneCameraController on each call.
    /// </summary>
    public void SceneCameraPlayRadialBlurEffect(float durationTime = 3f, float blurFadeinTime = 1f, float blurFadeOutTime = 0f, float blurStrength = 0.8f)
    {
        if (RenderQualityManager.IsLowLevel() || RenderQualityManager.IsLowMemoryMachine())
        {
            return;
        }

        if (SceneCameraController == null)
        {
            return;
        }
        RadialBlurAgent radialBlurController = SceneCameraController.RadialBlurController;
        if (radialBlurController != null)
        {
            if (radialBlurController.enabled)
            {
                radialBlurController.enabled = false;
            }
            radialBlurController.durationTime = durationTime;
            radialBlurController.blurFadeinTime = blurFadeinTime;
            radialBlurController.blurFadeOutTime = blurFadeOutTime;
            radialBlurController.blurStrength = blurStrength;
            if (!radialBlurController.enabled)
            {
                radialBlurController.enabled = true;
            }
        }
    }

    /// <summary>
    /// Moves the scene movie camera to _position and turns it toward _lookAt; Transform.LookAt with
    /// no up argument keeps the camera's up as close as it can to world up.
    /// </summary>
    public void SetSceneMovieCameraParameter(Vector3 _position, Vector3 _lookAt)
    {
        if (SceneCameraController != null)
        {
            SceneCameraController.transform.position = _position;
            SceneCameraController.transform.LookAt(_lookAt);
        }
    }

    /// <summary>
    /// Only enables the bound camera; ActivedCamera still returns the main camera while that is
    /// enabled, so DeactiveMainCamera is also needed for this camera to be reported there.
    /// </summary>
    public void ManualActiveSceneMovieCamera()
    {
        if (SceneCameraController != null && SceneCameraController.BindCamera != null && !SceneCameraController.BindCamera.enabled)
        {
            SceneCameraController.BindCamera.enabled = true;
        }
    }

    /// <summary>
    /// Disables both the bound camera and its animation; BindAnimation is reached only after
    /// BindCamera passed its null check.
    /// </summary>
    public void ManualDeactiveSceneMovieCamera()
    {
        if (SceneCameraController != null && SceneCameraController.BindCamera != null)
        {
            if (SceneCameraController.BindCamera.enabled)
            {
                SceneCameraController.BindCamera.enabled = false;
            }
            if (SceneCameraController.BindAnimation.enabled)
            {
                SceneCameraController.BindAnimation.enabled = false;
            }
        }
    }

    /// <summary>
    /// Pure forwarding to the scene controller, with no quality gate.
    /// </summary>
    public void PlaySceneCameraMovie(string _movieName, bool _hideUICamera, float _hideUICameraTime, bool _sameAsAnimationLenght, bool _showBattleEntity)
    {
        if (SceneCameraController != null)
        {
            SceneCameraController.PlaySceneCameraMovie(_movieName, _hideUICamera, _hideUICameraTime, _sameAsAnimationLenght, _showBattleEntity);
        }
    }

    public void StopSceneCameraMovie()
    {
        if (SceneCameraController != null)
        {
            SceneCameraController.StopSceneCameraMovie();
        }
    }
    
    //Kept to limit change in upper structon("currently know as UI Architecture")
    public void SetCamera(float angle, float height, float fov, float offset)
    {

    }
    public void SetCameraAngle(float angle)
    {

    }
    public void PlaySceneCameraMovie()
    {

    }
    public void PlayCameraAction(UInt64 _tragetID)
    {

    }
    public void PlayCameraAction_BossDead(UInt64 _tragetID)
    {
    }
    public void StopCameraAction_BossDead()
    {
    }
    private void LinkCameraRootToObject(GameObject _object)
    {
    }
    private void SyncCameraRootToObject(GameObject _object)
    {
    }
    private void DelinkCameraRoot()
    {
    }
    /// <summary>
    /// Same sequence as StopCameraMovie without the HUD step.
    /// </summary>
    public void StopCameraAction()
    {
        DelinkCameraRoot();
        RestoreCameraToStandard();
        if (!CameraSmoothFollowController.enabled)
        {
            CameraSmoothFollowController.enabled = true;
        }
    }
    /// <summary>
    /// Full restore: FSM event first, then the proxy; ResetCamera below does only the proxy half,
    /// without sending the FSM event.
    /// </summary>
    public void RestoreCameraToStandard()
    {
        PMHelper.SendEvent(mMainCameraFsmController, RestoreCameraToStandard_Event);
        mCameraProxyController.RestoreCameraToStandard();
    }

    public void ResetCamera()
    {
        mCameraProxyController.RestoreCameraToStandard();
    }

    /// <summary>
    /// Differs from ResetCamera by asking the proxy to restore the local transform instead of the
    /// standard camera setup.
    /// </summary>
    public void ResetCameraLocal()
    {
        mCameraProxyController.RestoreCameraLocalTransform();
    }

    /// <summary>
    /// Activation goes through the proxy rather than toggling mMainCamera.enabled here.
    /// </summary>
    public void ActiveMainCamera()
    {
        mCameraProxyController.ActiveCamera();
    }

    public void DeactiveMainCamera()
    {
        mCameraProxyController.DectivedCamera();
    }

    /// <summary>
    /// The follow controller must be assigned before either float-moved call.
    /// </summary>
    public void StartFloatMovedMode()
    {
        CameraSmoothFollowController.StartFloatMovedMode();
    }

    public void StopFloatMovedMode()
    {
        CameraSmoothFollowController.StopFloatMovedMode();
    }

    public void StartCameraMovie(int MovieID)
    {
    }
    /// <summary>
    /// 修正相机的跟随高度
    /// </summary>
    /// <param name="height"></param>
    public void SetCameraHeight(float height)
    {
    }
    /// <summary>
    /// 镜头偏移量修改
    /// </summary>
    /// <param name="offset"></param>
    public void SetCameraOffset(float offset)
    {
    }

    public GameObject MovieCamera
    {
        get { return mMovieCamera; }
    }

    /// <summary>
    /// Four precomputed masks, indexed by casting MainCameraCullingMask to int. Every slot is zero
    /// until InitMainCameraCullingMaskValue runs, and a cullingMask of 0 makes a camera render no
    /// layers.
    /// </summary>
    private static int[] mMainCameraCullingMaskValue = new int[4];

    /// <summary>
    /// Returns the array itself, so a caller writing into it changes the mask every later lookup
    /// uses.
    /// </summary>
    public static int[] MainCameraCullingMaskValue
    {
        get
        {
            return mMainCameraCullingMaskValue;
        }
    }

    /// <summary>
    /// Builds each mask by OR-ing 1 &lt;&lt; layer index for every named layer. Example: a layer at
    /// index 8 adds 1 &lt;&lt; 8 = 256. If a name is not defined, NameToLayer returns -1, and since
    /// C# uses only the low five bits of the shift count, 1 &lt;&lt; -1 sets bit 31. Default holds
    /// twenty layers and DefaultWithoutGround the same nineteen minus SceneNodeHidden.
    /// </summary>
    private static void InitMainCameraCullingMaskValue()
    {
        // 基本上不变的Layer
        //Show All Without( Custom* )+( Water ).
        mMainCameraCullingMaskValue[(int)MainCameraCullingMask.Default] =
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dummy)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_HeroAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Player_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NeutralAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Default)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dead)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_LevelTrigger)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_LogicTrigger)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Water)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Unkown));

        //Show All.
        mMainCameraCullingMaskValue[(int)MainCameraCullingMask.DefaultWithoutGround] =
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dummy)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_HeroAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Player_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NeutralAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Default)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dead)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_LevelTrigger)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_LogicTrigger)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Water)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Unkown));
        //////////////////////////////////////////////////////////////

        //使用Mask控制对象
        mMainCameraCullingMaskValue[(int)MainCameraCullingMask.RoleBindCameraDefault] =
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dead)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Default)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_HeroAttack));

        // The role-bind masks keep only the dead, default, dynamic light, enemy and hero layers;
        // this one is RoleBindCameraDefault minus SceneNodeHidden, the same single difference as
        // between Default and DefaultWithoutGround.
        mMainCameraCullingMaskValue[(int)MainCameraCullingMask.RoleBindCameraDefaultWithoutGround] =
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dead)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Default)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero_pick)) |
            (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_HeroAttack));
    }

    /// <summary>
    /// 主相机渲染的Camera.cullingMask的值
    /// </summary>
    public static int MainCameraCull
    {
        // Write-only; a value set while no main camera is assigned is dropped, not kept for later.
        set
        {
            if (mMainCamera == null)
            {
                return;
            }
            mMainCamera.cullingMask = value;
        }
    }

    /// <summary>
    /// 设置为渲染的默认值
    /// </summary>
    public static void ResetToDefaultCameraCullingMask()
    {
        // Called before Init, this applies the zero mask from the untouched array.
        MainCameraCull = mMainCameraCullingMaskValue[(int)MainCameraCullingMask.Default];
    }

    /// <summary>
    /// 设置为渲染的默认值, layer为无陷阱的
    /// </summary>
    public static void SetToDefaultWithoutGroundCameraCullingMask()
    {
        MainCameraCull = mMainCameraCullingMaskValue[(int)MainCameraCullingMask.DefaultWithoutGround];
    }

    /// <summary>
    /// 获取模式下的遮照
    /// </summary>
    /// <param name="_mode"></param>
    /// <returns></returns>
    public static int CameraCullingMode(MainCameraCullingMask _mode)
    {
        // An enum value whose integer is outside 0 to 3 throws IndexOutOfRangeException here.
        return mMainCameraCullingMaskValue[(int)_mode];
    }

    /// <summary>
    /// 获取相机信息
    /// </summary>
    public static void MainCameraDebugInfo()
    {
        // Example: an enabled camera on an inactive GameObject logs "**[MAIN
        // CAMERA][True]**[False]"; the scene controller then logs its own info.
        string CameraDebugInfo = "- NO MAIN CAMERA INFO -";

        if (mMainCamera != null)
        {
            CameraDebugInfo = "**[MAIN CAMERA][" + mMainCamera.enabled.ToString() + "]**[" + mMainCamera.gameObject.activeSelf.ToString() + "]";
        }

        Debug.LogWarning(CameraDebugInfo);

        if (SceneCameraController != null)
        {
            SceneCameraController.LevelCameraDebugInfo();
        }
    }

    /// <summary>
    /// Stores the count in the FSM and then sends one of thirty numbered shake events; a modeID
    /// outside 1 to 30 matches no case, so the count is written but no event is sent.
    /// </summary>
    public void ShakeCamera(int modeID, int _shakeCount = 0)
    {
        //摇镜头ModuleName错误
        if (mShakeActionModuleName == null)
        {
            return;
        }

        //胜利电影过程中
        if (VictoryMovieIsProcess)
        {
            // Shake requests during the victory movie are dropped, not queued.
            return;
        }

        //设置响应参数
        _shakeCount = Mathf.Clamp(_shakeCount, 0, _shakeCount);
        // Clamp with the count itself as the upper bound only lifts negatives: -3 becomes 0 and 5
        // stays 5. The count is written before the event, so it is already set when the event
        // arrives.
        PMHelper.SetFsmParamter(mMainCameraFsmController, ShakeCameraCount_int, _shakeCount);

        //发送响应
        switch (modeID)
        {
            // Case n sends CameraEvent_Shake_Mode_n; adding a mode means adding both the case here
            // and its name in FSM_Camera_Event_Name.
            case 1:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_1);
                break;

            case 2:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_2);
                break;

            case 3:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_3);
                break;

            case 4:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_4);
                break;

            case 5:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_5);
                break;

            case 6:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_6);
                break;

            case 7:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_7);
                break;
            case 8:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_8);
                break;

            case 9:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_9);
                break;

            case 10:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_10);
                break;

            case 11:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_11);
                break;

            case 12:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_12);
                break;

            case 13:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_13);
                break;

            case 14:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_14);
                break;

            case 15:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_15);
                break;

            case 16:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_16);
                break;

            case 17:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_17);
                break;

            case 18:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_18);
                break;


            case 19:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_19);
                break;

            case 20:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_20);
                break;

            case 21:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_21);
                break;

            case 22:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_22);
                break;

            case 23:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_23);
                break;

            case 24:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_24);
                break;

            case 25:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_25);
                break;

            case 26:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_26);
                break;

            case 27:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_27);
                break;

            case 28:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_28);
                break;

            case 29:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_29);
                break;

            case 30:
                PMHelper.SendEvent(mMainCameraFsmController, FSM_Camera_Event_Name.CameraEvent_Shake_Mode_30);
                break;
        }
    }

    // 相机跟随某个ID的相关操作
    public static bool IsCameraFollower(UInt64 _followerID)
    {
        // These pass-throughs hold no state; the current follow target is tracked by
        // CameraSmoothFollow's static members.
        return CameraSmoothFollow.IsCameraFollower(_followerID);
    }

    public static bool IsCameraFollower(iCharacterControllerBaseInterface _caller)
    {
        return CameraSmoothFollow.IsCameraFollower(_caller);
    }

    public void SetSpecialCameraFollower(UInt64 _followID)
    {
        CameraSmoothFollow.SetSpecialCameraFollower(_followID);
    }

    public void ResetCameraToLocalFollower()
    {
        CameraSmoothFollow.ResetCameraToLocalFollower();
    }

    /// <summary>
    /// Masks are built first so the culling helpers have values once the camera exists; then the
    /// prefab is loaded and instantiated. Calling Init twice creates a second hierarchy and
    /// overwrites the reference to the first.
    /// </summary>
    public void Init()
    {
        // 相机culling基本管理器的初始化
        InitMainCameraCullingMaskValue();


        // 加载MainCamera的Hierarchy,并赋值主相机
        mMainCameraHierarchyRootGameObjectRef = MonoBehaviour.Instantiate(Resources.Load<GameObject>(mMainCameraContorllerAssetName), Vector3.zero, Quaternion.identity) as GameObject;
        // Keeps the camera hierarchy alive across scene loads such as those started by
        // cSceneManager.
        MonoBehaviour.DontDestroyOnLoad(mMainCameraHierarchyRootGameObjectRef);

        mMainCameraHierarchyRootGameObjectRef.transform.position = Vector3.zero;
        mMainCameraHierarchyRootGameObjectRef.transform.rotation = Quaternion.identity;
        // Position and rotation repeat what Instantiate was given; scale, layer and tag are set on
        // the root object only, not on its children.
        mMainCameraHierarchyRootGameObjectRef.transform.localScale = Vector3.one;
        mMainCameraHierarchyRootGameObjectRef.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
        mMainCameraHierarchyRootGameObjectRef.tag = UnityLayerAndTags.mUnityTag_Logic;
        // Renaming drops the "(Clone)" suffix Instantiate adds, so the root carries the prefab's
        // name.
        mMainCameraHierarchyRootGameObjectRef.name = mMainCameraContorllerAssetName;

        // Activates the root in case the prefab was saved inactive.
        if (!mMainCameraHierarchyRootGameObjectRef.activeSelf)
        {
            mMainCameraHierarchyRootGameObjectRef.SetActive(true);
        }
    }

    #region -- Obsolete
    /// <summary>
    /// Created on first access to Instance; the constructor does no setup, so Init must still be
    /// called.
    /// </summary>
    private static cMainCameraManager _mInstance = null;
    public static cMainCameraManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new cMainCameraManager();
            }
            return _mInstance;
        }
    }
    #endregion -- Obsolete
}

/////////////////////////////////////////////
/// <summary>
/// 场景切换管理, 监听内存相关清理的事件
/// </summary>
public class cSceneManager : iMemoryEventInterface
{
    /// <summary>
    /// Loaded by EnterPreLoadingScene through the same path as any other scene name.
    /// </summary>
    private static readonly string mPreLoadingSceneName = "Scene_0000_PreLoadingScene";

    private static cSceneManager _mInstance;
    /// <summary>
    /// Registration for memory events happens once, when Instance first creates the object; a
    /// cSceneManager made with new directly is not registered.
    /// </summary>
    public static cSceneManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new cSceneManager();
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }

    public void EnterPreLoadingScene()
    {
        EnterScene(mPreLoadingSceneName);
    }

    /// <summary>
    /// Looks up the SpaceData row for the ID to get its scene name, then defers to the string
    /// overload; every entry point ends in ResourceMoudle.LoadLevel.
    /// </summary>
    public void EnterScene(int _spaceDataID)
    {
        SpaceData _spaceData = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(_spaceDataID);
        EnterScene(_spaceData.SceneName);
    }

    public void EnterScene(string _SceneName)
    {
        ResourceMoudle.LoadLevel(_SceneName);
    }
}
/// <summary>
/// 负责管理按键反馈处理
/// </summary>
public class ScreenInputManager
{
    private static string mInputGameObjectName = "GameInputManger";
    private static GameObject mInputGameObject;

    private static ScreenInputManager mInstance;
    public static ScreenInputManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new ScreenInputManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The ScreenInputSystem added by Init; null before Init.
    /// </summary>
    public ScreenInputSystem _helper;

    /// <summary>
    /// Does nothing before Init has created the object, or when it is already active.
    /// </summary>
    public void Actived()
    {
        if (mInputGameObject != null && !mInputGameObject.activeSelf)
        {
            mInputGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Parents the new object under the dispatcher's transform. It is made inactive before
    /// ScreenInputSystem is added, so Unity holds that component's Awake and OnEnable until Actived
    /// runs. Calling Init again replaces mInputGameObject and _helper, leaving the earlier object
    /// under the dispatcher.
    /// </summary>
    public void Init()
    {
        mInputGameObject = new GameObject(mInputGameObjectName);
        mInputGameObject.transform.parent = cGameChiefDispatcher.Instance.SystemChiefDispatcher.transform;

        mInputGameObject.SetActive(false);

        _helper = mInputGameObject.AddComponent<ScreenInputSystem>();
    }
}

/// <summary>
/// Lazily created singleton exposing VersionUpdate; Instance returns the same object on every
/// access.
/// </summary>
public class cVersionUpdateModule
{
    private static cVersionUpdateModule _mInstance = null;
    public static cVersionUpdateModule Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new cVersionUpdateModule();
            }
            return _mInstance;
        }
    }

    public void VersionUpdate()
    {

    }
}
