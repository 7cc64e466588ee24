/*
 * Keeps the main camera rig tracking a followed object. Each LateUpdate it asks
 * CameraControlParameterContainer.CalcCameraParameter for target local positions of a position
 * proxy and a look-at proxy, plus a field of view. It then eases the proxies toward those targets
 * at capped speeds and turns the position proxy to face the look-at proxy. Awake registers the
 * camera, proxies, blur components and this instance with cMainCameraManager and puts the rig in
 * its starting pose, so it must run before any code reads those manager fields. The public setters
 * only store offsets, which take effect on the next LateUpdate. The followed transform and the
 * smoothing switch are static, so every instance shares them.
 */
using UnityEngine;

using UnityStandardAssets.ImageEffects;


using System;

//本组件挂到MainCamera根节点上

/// <summary>
/// 文件名:CameraProxyController.cs
/// 功能:各种模式的MainCamera控制（同步角色位置，同步镜头）
/// 状态:草创
/// 备注:提供调试参数
/// </summary>
public class CameraProxyController : MonoBehaviour
{
	/// <summary>
	/// These references are wired in the inspector and must all be assigned, because Awake and
	/// LateUpdate use them directly.
	/// </summary>
	[Header("*****[请勿修改][内部控制参数]*****")]
	//计算目标PosProxy挂点
	[SerializeField,HideInInspector] public GameObject CameraPositionProxy;
    //计算目标LookAtProxy挂点
    [SerializeField,HideInInspector]
    public GameObject CameraLookProxy;
	//MainCamera
	[HideInInspector,SerializeField] public GameObject MainCameraOwnedGameObject;
	[HideInInspector,SerializeField] public Camera MainCamera;
	//被跟随的目标
	[HideInInspector,SerializeField] public GameObject Follower;
	//Radial Blur Controller
	[HideInInspector,SerializeField] public RadialBlurAgent RadialBlurController;
	//Motion Blur Controller
	[SerializeField,HideInInspector] public MotionBlur BlurController;
	[HideInInspector,SerializeField] public PlayMakerFSM MainCameraFsmController = null;
	//对齐玩家的平滑处理
	[HideInInspector,SerializeField] public CameraSmoothFollow CameraSmoothFollowController = null;
	/// <summary>
	/// Static copy of Follower's transform, set in Awake and read every LateUpdate; because it is
	/// static, the latest Awake of any instance decides which transform is followed.
	/// </summary>
	[NonSerialized,HideInInspector]static Transform FollowerTransform = null;


	[Header("MainCamera相对位置偏移")]
	[SerializeField,Header("MainCamera设置!")] public Vector3 CameraRelativelyPosition = new Vector3(0, 6.1f, 7.2f);
	[SerializeField,Header("MainCamera注视位置")] public Vector3 CameraRelativelyLookAt = new Vector3(0, 0.7f, -0);
	[SerializeField,Header("MainCamera FOV")] public float CameraFov = 50.5f;

	/// <summary>
	/// Alternative offsets and FOV, used only in main-city mode while
	/// cMainCameraManager.EnableMainCameraEquipRiderModeGlobalParameter is on and the local player
	/// is in rider mode.
	/// </summary>
	[SerializeField,Header("")] public Vector3 MainCameraEquipRiderModeGlobalRelativelyPosition = new Vector3(0, 6.1f, 7.2f);
	[SerializeField,Header("")] public Vector3 MainCameraEquipRiderModeGlobalRelativelyLookAt = new Vector3(0, 0.7f, -0);
	[SerializeField,Header("")] public float MainCameraEquipRiderGlobalModeFov = 50.5f;


	/// <summary>
	/// Limits, in units per second, on how far SmoothCameraMove lets each proxy move per frame;
	/// with 20 and a 0.02 s frame the position proxy moves at most 0.4 units.
	/// </summary>
	[SerializeField,Header("Camera Position Max Speed")] public float CameraPositionMaxSpeed = 20f;
	[SerializeField,Header("Camera LookAt Max Speed")] public float CameraLookAtMaxSpeed = 10f;
    [NonSerialized,HideInInspector]static float StaticCameraPositionMaxSpeed = 20f;
    [NonSerialized,HideInInspector]static float StaticCameraLookAtMaxSpeed = 10f;

	/// <summary>
	/// Alternative limits that SmoothCameraMove picks when its first argument is true.
	/// </summary>
	[SerializeField,Header("Camera Position Max Speed Boss Mode")] public float CameraPositionMaxSpeedBossMode = 20f;
	[SerializeField,Header("Camera LookAt Max Speed Boss Mode")] public float CameraLookAtMaxSpeedBossMode = 10f;


	private bool mNeedResetCameraFlag = true;

	/// <summary>
	/// When false, the next LateUpdate jumps the proxies straight to their targets and sets this
	/// back to true, so clearing it gives a one-frame snap.
	/// </summary>
	public static bool EnableSmoothCameraMoveFlag = true;
	public static readonly float MinSmoothDeltaAngleDegrees = 30f;
	/// <summary>
	/// The same 30 degrees expressed in radians, pi / 6.
	/// </summary>
	public static readonly float MinSmoothDeltaAngleRadian = 0.5235988f;

	/// <summary>
	/// Publishes this rig through cMainCameraManager's static fields, then poses it with the
	/// follower at the origin, so the relative offsets can be written directly as world positions.
	/// </summary>
	void Awake()
	{
		cMainCameraManager.mMainCamera = this.MainCamera;
		cMainCameraManager.mMainCameraPositionDummy = this.CameraPositionProxy;
		cMainCameraManager.mMainCameraLookAtDummy = this.CameraLookProxy;
        cMainCameraManager.CameraSmoothFollowController = this.CameraSmoothFollowController;
        cMainCameraManager.RadialBlurController = this.RadialBlurController;
        cMainCameraManager.BlurController = this.BlurController;
        cMainCameraManager.mCameraProxyController = this;

        cMainCameraManager.mMainCameraFsmController = MainCameraFsmController;


        StaticCameraPositionMaxSpeed = this.CameraPositionMaxSpeed;
        StaticCameraLookAtMaxSpeed = this.CameraLookAtMaxSpeed;


        FollowerTransform = this.Follower.transform;
        // Removes any GUILayer on the camera object; Destroy takes effect at the end of the frame.
        GUILayer GuiLayer = MainCameraOwnedGameObject.GetComponent<GUILayer>();
		if(GuiLayer != null)
		{
			GameObject.Destroy(GuiLayer);
		}

		this.MainCamera.useOcclusionCulling = true;

		//Camera父节点：摇晃
		//Camera相对位置：追踪
		this.Follower.transform.position = Vector3.zero;
		this.Follower.transform.localEulerAngles = Vector3.zero;
		this.CameraPositionProxy.transform.position = this.CameraRelativelyPosition;
		this.CameraLookProxy.transform.position = this.CameraRelativelyLookAt;
		// Aims the position proxy at the look-at point so the starting view is already set before
		// the first LateUpdate.
		this.CameraPositionProxy.transform.LookAt(this.CameraRelativelyLookAt, Vector3.up);
		this.MainCamera.fieldOfView = this.CameraFov;
		// With zero local offset and rotation, the camera object sits exactly on its parent's
		// transform.
		this.MainCameraOwnedGameObject.transform.localPosition = Vector3.zero;
		this.MainCameraOwnedGameObject.transform.localEulerAngles = Vector3.zero;

		EnableSmoothCameraMoveFlag = true;
		
		cMainCameraManager.ResetToDefaultCameraCullingMask();
	}


	/// <summary>
	/// Clamps to 1–180 degrees before applying, so 200 becomes 180; the value is also stored in
	/// CameraFov, which LateUpdate passes as the target FOV for the standard parameter set.
	/// </summary>
	public void SetCameraFov(float _fov)
	{
		_fov = Mathf.Clamp(_fov, 1f, 180);

		MainCamera.fieldOfView = _fov;
		CameraFov = _fov;
	}

	/// <summary>
	/// Only stores the offset; the proxies move toward it on the next LateUpdate, eased by
	/// SmoothCameraMove.
	/// </summary>
	public void SetCameraRelativelyPosition(Vector3 _relativelyPosition)
	{
		this.CameraRelativelyPosition = _relativelyPosition;
	}

	public void SetCameraRelativelyLookAt(Vector3 _relativelyLookAt)
	{
		this.CameraRelativelyLookAt = _relativelyLookAt;
	}

	public void SetCameraRelatively(Vector3 _relativelyPosition, Vector3 _relativelyLookAt)
	{
		this.CameraRelativelyPosition = _relativelyPosition;
		this.CameraRelativelyLookAt = _relativelyLookAt;
	}

	/// <summary>
	/// Stores the rider-mode offsets and FOV only; whether they are used depends on
	/// cMainCameraManager.EnableMainCameraEquipRiderModeGlobalParameter and the player's rider
	/// state.
	/// </summary>
	public void EnableMainCameraEquipRiderModeGlobalRelativelyData(Vector3 _relativelyPosition, Vector3 _relativelyLookAt, float _FOV)
	{
		this.MainCameraEquipRiderModeGlobalRelativelyPosition = _relativelyPosition;
		this.MainCameraEquipRiderModeGlobalRelativelyLookAt = _relativelyLookAt;
		this.MainCameraEquipRiderGlobalModeFov = _FOV;
	}

	public void NeedResetCamera()
	{
		mNeedResetCameraFlag = true;
	}


	public static readonly float DefalutChallengeCameraFollowEulerAngle = 90f;

	public void SetChallengeCameraFollowAngle(float _eulerAngleYDelta)
	{
	}

	/// <summary>
	/// Zeroes the camera's local transform and snaps the smooth-follow anchor straight to the
	/// follower's ground position, with no damping.
	/// </summary>
	public void RestoreCameraToStandard()
	{
		MainCameraOwnedGameObject.transform.localPosition = Vector3.zero;
		MainCameraOwnedGameObject.transform.localEulerAngles = Vector3.zero;

		CameraSmoothFollowController.RestoreCameraToStandard();
	}

	/// <summary>
	/// Snaps the whole rig at once with no easing: the follow anchor to the ground position, the
	/// camera's local transform to zero, and both proxies to the follower's world position plus the
	/// current offsets.
	/// </summary>
	public void ResetCameraToVictoyMode()
	{
		CameraSmoothFollowController.RestoreCameraToStandard();

		MainCameraOwnedGameObject.transform.localPosition = Vector3.zero;
		MainCameraOwnedGameObject.transform.localEulerAngles = Vector3.zero;

		this.CameraPositionProxy.transform.position = this.Follower.transform.position + CameraRelativelyPosition;
		
		this.CameraLookProxy.transform.position = this.Follower.transform.position + CameraRelativelyLookAt;
		
		this.CameraPositionProxy.transform.LookAt(CameraRelativelyLookAt, Vector3.up);
	}

	public void RestoreCameraLocalTransform()
	{
		MainCameraOwnedGameObject.transform.localPosition = Vector3.zero;
		MainCameraOwnedGameObject.transform.localEulerAngles = Vector3.zero;
	}

    /// <summary>
    /// True while the main camera renders; LateUpdate here returns early when it is false, and
    /// CameraSmoothFollow then snaps instead of damping.
    /// </summary>
    public bool MainCameraState
    {
        get { return this.MainCamera.enabled; }
    }

	/// <summary>
	/// Writes enabled only when it differs from the requested state.
	/// </summary>
	void _SetMainCameraEnabled(bool bEnabled)
    {
        if (this.MainCamera.enabled != bEnabled)
            this.MainCamera.enabled = bEnabled;
    }

    public void ActiveCamera()
    {

        _SetMainCameraEnabled(true);

		MainCameraOwnedGameObject.transform.localPosition = Vector3.zero;
		MainCameraOwnedGameObject.transform.localEulerAngles = Vector3.zero;
	}

    /// <summary>
    /// Turns the camera off; the local transform is still zeroed, so the camera is in the standard
    /// pose when it is enabled again.
    /// </summary>
    public void DectivedCamera()
    {
		_SetMainCameraEnabled(false);

		MainCameraOwnedGameObject.transform.localPosition = Vector3.zero;
		MainCameraOwnedGameObject.transform.localEulerAngles = Vector3.zero;
    }

	public void ChangeCameraMode()
	{
	}

	void LateUpdate()
	{
		if(!MainCamera.enabled)
			return;

        // In manual mode the proxies stay wherever outside code put them.
        if (cMainCameraManager.ManualMainCameraControlMode)
            return;

		Vector3 firstPersonCameraFollowGlobalPosition = FollowerTransform.position;

		Vector3 cameraRelativelyPosition = Vector3.zero;
		Vector3 cameraRelativelyLookAt = Vector3.zero;
		float currentCameraFOV = 60f;
		
		// The proxies' current local positions are the starting point for easing, and they are
		// also passed to CalcCameraParameter along with the targets.
		Vector3 currentCameraPosition = CameraPositionProxy.transform.localPosition;
		Vector3 currentCameraLookAt = CameraLookProxy.transform.localPosition;

        Vector3 _globalFollowerPosition = Vector3.zero;
        bool clampFollowerFlag = false;
		// Only the main city can use the rider parameter set; every other case uses the standard
		// offsets and CameraFov, and the three calls differ only in those inputs.
		if(cGameChiefDispatcher.IsMainCityMode)
        {
			if(cMainCameraManager.EnableMainCameraEquipRiderModeGlobalParameter && cCharacterManager.LocalPlayerEquipRiderMode)
            {
				clampFollowerFlag = CameraControlParameterContainer.CalcCameraParameter(firstPersonCameraFollowGlobalPosition,
                                                 MainCameraEquipRiderModeGlobalRelativelyPosition,
                                                 MainCameraEquipRiderModeGlobalRelativelyLookAt,
                                                 MainCameraEquipRiderGlobalModeFov,
                                                 currentCameraPosition,
                                                 currentCameraLookAt,
                                                 MainCamera.fieldOfView,
                                                 ref cameraRelativelyPosition,
                                                 ref cameraRelativelyLookAt,
                                                 ref currentCameraFOV,
                                                 ref _globalFollowerPosition
                                                 );
            }
            else
            {
				clampFollowerFlag = CameraControlParameterContainer.CalcCameraParameter(firstPersonCameraFollowGlobalPosition,
                                                 CameraRelativelyPosition,
                                                 CameraRelativelyLookAt,
                                                 CameraFov,
                                                 currentCameraPosition,
                                                 currentCameraLookAt,
                                                 MainCamera.fieldOfView,
                                                 ref cameraRelativelyPosition,
                                                 ref cameraRelativelyLookAt,
                                                 ref currentCameraFOV,
                                                 ref _globalFollowerPosition
                                                 );
            }
		}
		else
        {
			clampFollowerFlag = CameraControlParameterContainer.CalcCameraParameter(firstPersonCameraFollowGlobalPosition,
                                             CameraRelativelyPosition,
                                             CameraRelativelyLookAt,
                                             CameraFov,
                                             currentCameraPosition,
                                             currentCameraLookAt,
                                             MainCamera.fieldOfView,
                                             ref cameraRelativelyPosition,
                                             ref cameraRelativelyLookAt,
                                             ref currentCameraFOV,
                                             ref _globalFollowerPosition
                                             );
        }


		// The FOV is written only when the computed value differs from the current one.
		if(MainCamera.fieldOfView != currentCameraFOV)
        {
			MainCamera.fieldOfView = currentCameraFOV;
        }

        // A true return means the follower is moved to the returned global position; smoothing is
        // then skipped below, so the proxies jump straight to their targets this frame.
        if (clampFollowerFlag)
        {
            FollowerTransform.position = _globalFollowerPosition;
        }

		Vector3 cameraRelativelyDestPosition = cameraRelativelyPosition;
		Vector3 cameraRelativelyDestLookAt = cameraRelativelyLookAt;
		// Easing runs only when smoothing is enabled and no clamp happened; otherwise the targets
		// are used as they are, and the flag is restored so only this one frame is unsmoothed.
		if(EnableSmoothCameraMoveFlag && !clampFollowerFlag)
        {
			SmoothCameraMove(clampFollowerFlag, cameraRelativelyDestPosition,
                                             cameraRelativelyDestLookAt,
                                             currentCameraPosition,
                                             currentCameraLookAt,
                                             out cameraRelativelyPosition,
                                             out cameraRelativelyLookAt);

        }
        else
        {
            EnableSmoothCameraMoveFlag = true;
        }

        // Each proxy is written only when its local position actually changed, and any write marks
        // the position proxy for re-aiming.
        bool updateflag = false;
        if (CameraPositionProxy.transform.localPosition != cameraRelativelyPosition)
        {
            CameraPositionProxy.transform.localPosition = cameraRelativelyPosition;
            updateflag = true;
        }

        if (CameraLookProxy.transform.localPosition != cameraRelativelyLookAt)
        {
            CameraLookProxy.transform.localPosition = cameraRelativelyLookAt;
            updateflag = true;
        }

        // Even when nothing moved, the position proxy is re-aimed if its forward is more than 2
        // degrees off the line to the look-at proxy.
        if (!updateflag)
        {
            Vector3 camDir = (CameraLookProxy.transform.position - CameraPositionProxy.transform.position).normalized;
            float angle = Vector3.Angle(camDir, CameraPositionProxy.transform.forward);
            if(angle > 2)
            {
                updateflag = true;
            }
        }

        if (updateflag)
        {
            // Turns the position proxy toward the look-at proxy's world position, using world up.
            CameraPositionProxy.transform.LookAt(CameraLookProxy.transform, Vector3.up);
        }
	}


	/// <summary>
	/// Moves each point toward its target by at most its speed times Time.smoothDeltaTime; a point
	/// already within that reach takes its target outright. For example, a position 2 units away at
	/// speed 20 with a 0.02 s step has a reach of 0.4, so rateFactor 0.2 is passed to Slerp.
	/// </summary>
	void SmoothCameraMove(bool IsBossMode, Vector3 _cameraRelativelyDestPosition, Vector3 _cameraRelativelyDestLookAt,
                                             Vector3 _cameraRelativelyCurrentPosition,
                                             Vector3 _cameraRelativelyCurrentLookAt,

                                             out Vector3 _cameraRelativelyCalcPosition,
                                             out Vector3 _cameraRelativelyCalcLookAt
	                            )
    {
        // The outputs start as the targets, which covers the within-reach case.
        _cameraRelativelyCalcPosition = _cameraRelativelyDestPosition;
		_cameraRelativelyCalcLookAt = _cameraRelativelyDestLookAt;

		float secondDeltaTime = Time.smoothDeltaTime;

		float cameraPositionMaxSpeed = IsBossMode ? CameraPositionMaxSpeedBossMode : CameraPositionMaxSpeed;
		float cameraLookAtMaxSpeed = IsBossMode ? CameraLookAtMaxSpeedBossMode : CameraLookAtMaxSpeed;

		float distanceOfTwoPositions = Vector3.Distance(_cameraRelativelyDestPosition, _cameraRelativelyCurrentPosition);
		float willMoveDistancePosition = cameraPositionMaxSpeed * secondDeltaTime;
		if(distanceOfTwoPositions > willMoveDistancePosition)
        {
			float rateFactor = willMoveDistancePosition / distanceOfTwoPositions;
			// Vector3.Slerp interpolates direction and length about the local origin, so the step
			// follows an arc and its length only approximates the limit.
			_cameraRelativelyCalcPosition = Vector3.Slerp(_cameraRelativelyCurrentPosition, _cameraRelativelyDestPosition, rateFactor);
		}

		float distanceOfTwoLookAts = Vector3.Distance(_cameraRelativelyDestLookAt, _cameraRelativelyCurrentLookAt);
		float willMoveLookAtPosition = cameraLookAtMaxSpeed * secondDeltaTime;
		if(distanceOfTwoLookAts > willMoveLookAtPosition)
        {
			float rateFactor = willMoveLookAtPosition / distanceOfTwoLookAts;
			_cameraRelativelyCalcLookAt = Vector3.Slerp(_cameraRelativelyCurrentLookAt, _cameraRelativelyDestLookAt, rateFactor);
        }
    }
}
