/*
 * Holds the Inspector-serialized settings for a boss camera: a start and an end value for the
 * camera's distance and height offset, its look-at distance and height, and its FOV, plus an
 * optional AnimationCurve, a camera range and a boss radius. The object registers itself as a boss
 * parameter with CameraControlParameterContainer.Instance whenever it is enabled. BindBossID and
 * UnbindTime are runtime-only and start at 0 and float.MaxValue on every load.
 */
using UnityEngine;

public class BossCameraControlParameter : CameraControlParameterInterface
{
	public static readonly float ControlCurveUnit = 10.0f;
    [SerializeField]
    [HideInInspector]
    public string BossCameraName;
    [SerializeField]
    [HeaderAttribute("Camera相对位置偏移")]
    [HideInInspector]
    public float CameraRelativelyStartPositionDistance = 7.2f;
    [SerializeField]
    [HeaderAttribute("Camera相对位置偏移")]
    [HideInInspector]
    public float CameraRelativelyStartPositionHeight = 6.1f;
    [SerializeField]
    [HeaderAttribute("Camera相对位置偏移")]
    [HideInInspector]
    public float BossCameraTranFactor = 0.1f;
    [SerializeField]
    [HeaderAttribute("Camera注视位置")]
    [HideInInspector]
    public float CameraRelativelyStartLookAtDistance = 0;
    [SerializeField]
    [HeaderAttribute("Camera注视位置")]
    [HideInInspector]
    public float CameraRelativelyStartLookAtHeight = 0.7f;
    [SerializeField]
    [HeaderAttribute("Camera FOV")]
    [HideInInspector]
    public float CameraStartFov = 45f;
    [SerializeField]
    [HeaderAttribute("Camera相对位置偏移")]
    [HideInInspector]
    public float CameraRelativelyEndPositionDistance = 7.2f;
    [SerializeField]
    [HeaderAttribute("Camera相对位置偏移")]
    [HideInInspector]
    public float CameraRelativelyEndPositionHeight = 6.1f;
    [SerializeField]
    [HeaderAttribute("Camera注视位置")]
    [HideInInspector]
    public float CameraRelativelyEndLookAtDistance = 0;
    [SerializeField]
    [HeaderAttribute("Camera注视位置")]
    [HideInInspector]
    public float CameraRelativelyEndLookAtHeight = 0.7f;
    [SerializeField]
    [HeaderAttribute("Camera FOV")]
    [HideInInspector]
    public float CameraEndFov = 45f;
    
    [SerializeField]
    [HeaderAttribute("Curve")]
    [HideInInspector]
    public AnimationCurve Curve = null; 	
    /// <summary>
    /// True only when a curve is assigned and it has at least one key.
    /// </summary>
    public bool HasCurve
    {
        get
        {
            if (Curve != null)
                if (Curve.length > 0)
                    return true;
                else
                    return false;
            else
                return false;
        }
    }
    [System.NonSerialized]
    [HideInInspector]
    private float mCurveLenght = -1;
    /// <summary>
    /// Returns the time of the curve's last key, so keys at 0 and 2.5 give 2.5. A null curve gives
    /// 0 and leaves the cache alone, while an empty curve stores 0.
    /// </summary>
    public float CurveLenght
    {
        get
        {
            if (Curve == null)
                return 0;
            if (Curve.length == 0)
            {
                mCurveLenght = 0;
                return 0;
            }
            // Computed once and cached, so key edits made after the first non-empty read are not
            // reflected.
            if (mCurveLenght < 0)
                mCurveLenght = Curve[Curve.length - 1].time;
            return mCurveLenght;
        }
    }

    [System.NonSerialized]
    [HideInInspector]
    public ulong BindBossID = 0;

    [SerializeField]
    [HeaderAttribute("Camera Range")]
    [HideInInspector]
    public float CameraRange = 30;
    [SerializeField]
    [HeaderAttribute("Camera Range")]
    [HideInInspector]
    public float BossRadius = 1;

    [System.NonSerialized]
    [HideInInspector]
    public float UnbindTime = float.MaxValue;

    void OnEnable()
    {
        // Runs on every enable, so disabling and re-enabling the object registers it again.
        CameraControlParameterContainer.Instance.RegisterBossCameraControlParamter(this);
    }
}
