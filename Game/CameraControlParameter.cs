/*
 * Holds the Inspector-serialized settings for a scene camera: a group ID, the camera offset and
 * look-at point as vectors, the FOV, a rider-mode flag, an optional AnimationCurve and a range.
 * The object registers itself with CameraControlParameterContainer.Instance as a scene parameter
 * on enable.
 */
using UnityEngine;

public class CameraControlParameter :CameraControlParameterInterface
{

    [SerializeField]
    [HeaderAttribute("Group Filter")]
    [HideInInspector]
    public int GroupID;
    [SerializeField]
    [HeaderAttribute("Camera相对位置偏移")]
    [HideInInspector]
    public Vector3 CameraRelativelyPosition = new Vector3(0, 6.1f, 7.2f);
    [SerializeField]
    [HeaderAttribute("Camera注视位置")]
    [HideInInspector]
    public Vector3 CameraRelativelyLookAt = new Vector3(0, 0.7f, 0);
    [HeaderAttribute("Camera FOV")]
    [HideInInspector]
    [SerializeField]
    public float CameraFov = 45.0f;
    [SerializeField]
    [HeaderAttribute("是否骑乘模式")]
    [HideInInspector]
	public bool					EquipRiderMode = false;


    [SerializeField]
    [HeaderAttribute("Curve")]
    [HideInInspector]
    public AnimationCurve Curve = null; 	
    /// <summary>
    /// True only for a non-null curve with at least one key.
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
    /// Gives the last key's time, so keys at 0 and 3 give 3, and caches it on the first non-empty
    /// read. A null curve returns 0 and an empty curve returns 0.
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
                	if (mCurveLenght < 0)
                		mCurveLenght = Curve[Curve.length-1].time;	             
                return mCurveLenght;
          }
    }    

    [System.NonSerialized]
    [HideInInspector]
	public bool IsActived = false;
	
    [SerializeField]
	[HeaderAttribute("Camera Range")]
    [HideInInspector]
    public float Range = 20;

    void OnEnable()
    {
        // Called on each enable, so a re-enabled object registers again.
        CameraControlParameterContainer.Instance.RegisterSceneCameraControlParamter(this);
    }
}
