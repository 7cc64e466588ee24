/*
 * Moves the object it sits on toward the ground position of the character the camera follows,
 * fades out a motion-blur effect over time, and hides scene pieces that block the view of the
 * heroes. The followed character is a special entity chosen by ID through the static API or, when
 * none is set, the local player from cCharacterManager. The last position found is cached
 * statically, so the anchor stays put when the character can't be found. LateUpdate runs the
 * occlusion check every fifth frame before any early return. It then damps the position toward the
 * anchor unless a victory movie, manual camera control or float-moved mode holds it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

public class CameraSmoothFollow : MonoBehaviour
{
    /// <summary>
    /// The motion blur that PlayMotionBlurEffect starts and Update fades out.
    /// </summary>
    [HideInInspector,SerializeField,Header("*****[请勿修改][内部控制参数]*****")] public MotionBlur BlurController;
    [HideInInspector,SerializeField] public Camera MainCamera;
    /// <summary>
    /// Smoothing time in seconds and top speed, passed to Vector3.SmoothDamp when moving toward the
    /// follower.
    /// </summary>
    [SerializeField] public float mSmoothTime = 0.1f;
    [SerializeField] public float mMaxMoveSpeed = 10f;
    [SerializeField] public Transform MainCameraTransform;



    #region  动作相关 Blur
    /// <summary>
    /// Fade state: while mBlurEffectIsProcess is set, mBlurAmountStart counts down at
    /// mBlurFadeOutSpeed per second and becomes the live blur amount.
    /// </summary>
    bool mBlurEffectIsProcess = false;
    float mBlurAmountStart = 0.8f;
    float mBlurFadeOutSpeed = 0.6f;
    /// <summary>
    /// Starts or restarts the blur at blurAmount; the fade flag is cleared first, so a missing
    /// BlurController leaves no fade running. Both clamps only set lower bounds of 0.1 and 0.05,
    /// because each upper bound is the value itself.
    /// </summary>
    public void PlayMotionBlurEffect(float blurAmount = 0.8f, bool _extraBlur = false, float _fadeOutSpeed = 0.6f)
    {
        mBlurEffectIsProcess = false;

        if (BlurController == null)
            return;
        
        blurAmount = Mathf.Clamp(blurAmount, 0.1f, blurAmount);
        _fadeOutSpeed = Mathf.Clamp(_fadeOutSpeed, 0.05f, _fadeOutSpeed);
        
        mBlurAmountStart = blurAmount;
        mBlurFadeOutSpeed = _fadeOutSpeed;

        BlurController.blurAmount = blurAmount;
        BlurController.extraBlur = _extraBlur;
        mBlurEffectIsProcess = true;

        if (BlurController.enabled == false)
        {
            BlurController.enabled = true;
        }
    }

    /// <summary>
    /// While set, LateUpdate leaves this object's position untouched.
    /// </summary>
    bool mFloatMovedMode = false;
    public void StartFloatMovedMode()
    {
        mFloatMovedMode = true;
    }

    public void StopFloatMovedMode()
    {
        mFloatMovedMode = false;
    }
    #endregion

    #region  内部处理函数 Normal

    /// <summary>
    /// For example, 0.8 at the default 0.6 per second reaches zero after about 1.33 s; the effect
    /// is then switched off and extraBlur and blurAmount are reset to off and 0.8 for the next
    /// play.
    /// </summary>
    void Update()
    {
        if (mBlurEffectIsProcess)
        {
            mBlurAmountStart -= mBlurFadeOutSpeed * Time.smoothDeltaTime;
            if(mBlurAmountStart > 0f)
            {
                BlurController.blurAmount = mBlurAmountStart;
            }
            else
            {
                mBlurEffectIsProcess = false;
                BlurController.extraBlur = false;
                BlurController.blurAmount = 0.8f;
                if (BlurController.enabled)
                {
                    BlurController.enabled = false;
                }
            }
        }


    }

    #endregion


    // Use this for initialization
    void Awake ()
	{
		// Cached for the occlusion raycasts; MainCamera must be assigned before Awake.
		MainCameraTransform = MainCamera.transform;
	}

    private void OnEnable()
    {
        // Clears the SmoothDamp velocity so that re-enabling does not resume the earlier motion.
        velocity = Vector3.zero;
    }

    public void RestoreCameraToStandard()
    {
        // Snaps to the follower's ground position with no damping; velocity is left as it is.
        gameObject.transform.position = CameraFollowerGroundPosition;
    }


    //判定 记录主角为摄像机跟随目标
    static ulong SpecialCameraFollowerEntityID = 0;
    /// <summary>
    /// Last anchor found; it is returned unchanged when the followed character can't be found, so
    /// the camera keeps its previous target.
    /// </summary>
    static Vector3 mLastCameraFollowPosition = Vector3.zero;
    /// <summary>
    /// The horizontal position comes from AveWorldPosition and the height from
    /// LastStandValidGroundHeight, so the anchor uses the last valid ground height and not the
    /// character's current height. A special follower ID takes precedence; if its character can't
    /// be queried, the cached value is reused and the local player is not used instead.
    /// </summary>
    static Vector3 CameraFollowerGroundPosition
    {
        get
        {
            if (HasSpecialFollower)
            {
                var followController =  cCharacterManager.QueryCameraFollowerCharacter(SpecialCameraFollowerEntityID);
                if (followController != null)
                {
                    mLastCameraFollowPosition = followController.AveWorldPosition;

                    mLastCameraFollowPosition.y = followController.LastStandValidGroundHeight;
                }
            }
            else if (cCharacterManager.Manual != null)
            {
                mLastCameraFollowPosition = cCharacterManager.Manual.AveWorldPosition;

                mLastCameraFollowPosition.y = cCharacterManager.Manual.LastStandValidGroundHeight;
            }
            return mLastCameraFollowPosition;
        }
    }

    /// <summary>
    /// ID 0 never matches because 0 marks no special follower; with a special follower set only
    /// that ID matches, otherwise the local player's ID is compared.
    /// </summary>
    public static bool IsCameraFollower(ulong _followerID)
    {
        if (_followerID == 0)
            return false;
        if (HasSpecialFollower)
            return SpecialCameraFollowerEntityID == _followerID;
        if(cCharacterManager.HasManual)
            return cCharacterManager.Manual.ID == _followerID;
        return false;
    }

    /// <summary>
    /// Same rule as the ID overload, except that the local player is compared by reference.
    /// </summary>
    public static bool IsCameraFollower(iCharacterControllerBaseInterface _host)
    {
        if (_host == null)
            return false;
        if (HasSpecialFollower)
            return SpecialCameraFollowerEntityID == _host.ID;
        if (cCharacterManager.HasManual)
            return cCharacterManager.Manual == _host;
        return false;
    }

    public static bool HasSpecialFollower
    {
        get { return SpecialCameraFollowerEntityID != 0; }
    }

    /// <summary>
    /// Zero is ignored, so clearing the special follower goes through ResetCameraToLocalFollower.
    /// </summary>
    public static void SetSpecialCameraFollower(ulong _followID)
    {
        if (_followID == 0)
            return;
        if (SpecialCameraFollowerEntityID == _followID) return;
        SpecialCameraFollowerEntityID = _followID;
    }

    public static void ResetCameraToLocalFollower()
    {
        SpecialCameraFollowerEntityID = 0;
    }

    /// <summary>
    /// The occlusion check runs before the early returns, so it continues during victory movies and
    /// manual control.
    /// </summary>
    void LateUpdate ()
	{

        //挂起主角造成的遮挡判定处理
        SceneHiddenNodeCheckProcess();
        //-------------------------------------------------//
        if (cMainCameraManager.VictoryMovieIsProcess)
            return;
        if (cMainCameraManager.ManualMainCameraControlMode)
            return;
        Vector3 playerPos = CameraFollowerGroundPosition;
        if (mFloatMovedMode)
        {
        }
        else if (MainCamera != null)
        {
            // A disabled camera snaps the anchor to the target each frame, so the view needs no
            // catch-up glide when the camera is enabled again.
            if (MainCamera.enabled)
            {
                gameObject.transform.position = Vector3.SmoothDamp(gameObject.transform.position, playerPos,
                                                                ref velocity, mSmoothTime, mMaxMoveSpeed, Time.deltaTime);
            }
            else
            {
                gameObject.transform.position = playerPos;
            }
        }
        else
        {
            gameObject.transform.position = Vector3.SmoothDamp(gameObject.transform.position, playerPos,
                                                            ref velocity, mSmoothTime, mMaxMoveSpeed, Time.deltaTime);
        }
    }

    [System.NonSerialized,HideInInspector]
    Vector3 velocity = Vector3.zero;


    #region 在主角被遮挡时 对主角进行操作

    /// <summary>
    /// Occlusion is tested on frames whose Time.frameCount is a multiple of this value, such as
    /// frames 5, 10 and 15.
    /// </summary>
    public static readonly uint HiddenNodeCheckFrameStep = 5;
    /// <summary>
    /// Shared scratch buffers: the collider list is rebuilt on every check, and RaycastNonAlloc
    /// fills the 10-slot array, so at most 10 hits per ray are seen.
    /// </summary>
    static List<Collider> _HiddenNodeColliders = new List<Collider>();
    static RaycastHit[] RaycastHitResults = new RaycastHit[10];


    //从角色向摄像机方向发射射线  被击中的遮挡节点将被隐藏
    void SceneHiddenNodeCheckProcess()
    {
        if (Time.frameCount % HiddenNodeCheckFrameStep == 0)
        {
            CheckHidden();
        }
    }

    /// <summary>
    /// Skipped when there is a special follower, when SceneNodeHiddenController reports no hidden
    /// nodes, or while the camera is disabled.
    /// </summary>
    void CheckHidden()
    {
        if (HasSpecialFollower)
            return;

        if (SceneNodeHiddenController.NoHiddenNode)
            return;

        
        if (!MainCamera.enabled)
            return;

        if (_HiddenNodeColliders.Count > 0)
        {
            _HiddenNodeColliders.Clear();
        }
        
        Vector3 cameraPosition = MainCameraTransform.position;
        Vector3 casterPosition = Vector3.zero;     
        float retryDistance = 1f;        
        Vector3 shootUpDir = Vector3.up;
        Vector3 shootDownDir = Vector3.up;

        // In challenge mode one ray is cast from each valid hero slot, POS1 to POS4, and hits from
        // several rays are merged without duplicates.
        if (cGameChiefDispatcher.IsChallengeMode)
        {
            if (HeroPositionSyncManager.IsValid(HeroPosEnum.POS1))
            {
                casterPosition = HeroPositionSyncManager.Position(HeroPosEnum.POS1);
                // The ray starts 2 units behind the hero on the side away from the camera and
                // points at the camera, with length 1.5 times their distance. With the camera 10
                // units away, it starts at -2 and ends 13 units toward the camera, 3 past it.
                retryDistance = Vector3.Distance(cameraPosition, casterPosition) * 1.5f;

                shootUpDir = (cameraPosition - casterPosition).normalized;
                shootDownDir = (casterPosition - cameraPosition).normalized;
                casterPosition = casterPosition + shootDownDir * 2;

                // Only colliders on the scene-node-hidden layer mask are reported.
                int hitCount = Physics.RaycastNonAlloc(casterPosition, shootUpDir, RaycastHitResults, retryDistance, UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerMask);
                if (hitCount > 0)
                {
                    for (int j = 0; j < hitCount; ++j)
                    {
                        RaycastHit hit = RaycastHitResults[j];
                        if (hit.collider == null)
                            continue;

                        if (!_HiddenNodeColliders.Contains(hit.collider))
                        {
                            _HiddenNodeColliders.Add(hit.collider);
                        }

                    }
                }
            }

            if (HeroPositionSyncManager.IsValid(HeroPosEnum.POS2))
            {
                casterPosition = HeroPositionSyncManager.Position(HeroPosEnum.POS2);
                retryDistance = Vector3.Distance(cameraPosition, casterPosition) * 1.5f;

                shootUpDir = (cameraPosition - casterPosition).normalized;
                shootDownDir = (casterPosition - cameraPosition).normalized;
                casterPosition = casterPosition + shootDownDir * 2;

                int hitCount = Physics.RaycastNonAlloc(casterPosition, shootUpDir, RaycastHitResults, retryDistance, UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerMask);
                if (hitCount > 0)
                {
                    for (int j = 0; j < hitCount; ++j)
                    {
                        RaycastHit hit = RaycastHitResults[j];
                        if (hit.collider == null)
                            continue;

                        if (!_HiddenNodeColliders.Contains(hit.collider))
                        {
                            _HiddenNodeColliders.Add(hit.collider);
                        }

                    }
                }
            }

            if (HeroPositionSyncManager.IsValid(HeroPosEnum.POS3))
            {
                casterPosition = HeroPositionSyncManager.Position(HeroPosEnum.POS3);
                retryDistance = Vector3.Distance(cameraPosition, casterPosition) * 1.5f;

                shootUpDir = (cameraPosition - casterPosition).normalized;
                shootDownDir = (casterPosition - cameraPosition).normalized;
                casterPosition = casterPosition + shootDownDir * 2;

                int hitCount = Physics.RaycastNonAlloc(casterPosition, shootUpDir, RaycastHitResults, retryDistance, UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerMask);
                if (hitCount > 0)
                {
                    for (int j = 0; j < hitCount; ++j)
                    {
                        RaycastHit hit = RaycastHitResults[j];
                        if (hit.collider == null)
                            continue;

                        if (!_HiddenNodeColliders.Contains(hit.collider))
                        {
                            _HiddenNodeColliders.Add(hit.collider);
                        }

                    }
                }
            }

            if (HeroPositionSyncManager.IsValid(HeroPosEnum.POS4))
            {
                casterPosition = HeroPositionSyncManager.Position(HeroPosEnum.POS4);
                retryDistance = Vector3.Distance(cameraPosition, casterPosition) * 1.5f;

                shootUpDir = (cameraPosition - casterPosition).normalized;
                shootDownDir = (casterPosition - cameraPosition).normalized;
                casterPosition = casterPosition + shootDownDir * 2;

                int hitCount = Physics.RaycastNonAlloc(casterPosition, shootUpDir, RaycastHitResults, retryDistance, UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerMask);
                if (hitCount > 0)
                {
                    for (int j = 0; j < hitCount; ++j)
                    {
                        RaycastHit hit = RaycastHitResults[j];
                        if (hit.collider == null)
                            continue;

                        if (!_HiddenNodeColliders.Contains(hit.collider))
                        {
                            _HiddenNodeColliders.Add(hit.collider);
                        }

                    }
                }
            }
        }
        else if (cGameChiefDispatcher.IsMainCityMode)
        {
            if (cCharacterManager.Manual != null)
            {
                // In the main city the ray is cast from the local player's root position, moved to
                // its last valid ground height.
                casterPosition = cCharacterManager.Manual.RootPosition;
                casterPosition.y = cCharacterManager.Manual.LastStandValidGroundHeight;
                retryDistance = Vector3.Distance(cameraPosition, casterPosition) * 1.5f;

                shootUpDir = (cameraPosition - casterPosition).normalized;
                shootDownDir = (casterPosition - cameraPosition).normalized;
                casterPosition = casterPosition + shootDownDir * 2;

                int hitCount = Physics.RaycastNonAlloc(casterPosition, shootUpDir, RaycastHitResults, retryDistance, UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerMask);
                if (hitCount > 0)
                {
                    for (int j = 0; j < hitCount; ++j)
                    {
                        RaycastHit hit = RaycastHitResults[j];
                        if (hit.collider == null)
                            continue;

                        if (!_HiddenNodeColliders.Contains(hit.collider))
                        {
                            _HiddenNodeColliders.Add(hit.collider);
                        }

                    }
                }
            }
        }

        
        // Hidden is called on the SceneNodeHiddenController of every hit collider at each check,
        // so a blocking node receives it again every fifth frame while it stays in the way.
        if(_HiddenNodeColliders.Count > 0)
        {
            for (int i = 0; i < _HiddenNodeColliders.Count; ++i)
            {
                Collider col = _HiddenNodeColliders[i];
                SceneNodeHiddenController controller = col.GetComponent<SceneNodeHiddenController>();
                if (controller != null)
                {
                    controller.Hidden();
                }
            }
        }
    }

    #endregion
}
