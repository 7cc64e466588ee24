using UnityEngine;
/// <summary>
/// 缩放特效的本体  
/// 采用自定义方法 并非默认方法 在宽高比不大于 170/100 时才会缩放
/// </summary>
[ExecuteInEditMode]
public class ParticleScaleCustom : MonoBehaviour {
    /// <summary> 缩放向量 </summary>
    public Vector3 vect;
    /// <summary> 缓存节点 </summary>
    private Transform trans;
    /// <summary> 缓存Scale向量 </summary>
    private Vector3 sVect;
    /// <summary> 缓存摄像机 </summary>
    private Camera cam;
    /// <summary> 缩放大小 </summary>
    private float scale = 1f;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Init this.
    /// </summary>
    void Init()
    {
        trans = transform;
        // A zero vect falls back to the scale set in the scene.
        if (vect == Vector3.zero)
            vect = trans.localScale;
        if(cWndManager.Instance.UICameraObject != null && cam == null)
            cam = cWndManager.Instance.UICameraObject.GetComponent<Camera>();
        // Scaling applies only when the aspect ratio is 1.7 or less. Example: aspect 1.5 gives
        // scale 1.5·640/1136 ≈ 0.845, while aspect 1.775 leaves the scale as it is.
        if (cam != null && cam.aspect * 100 <= 170)
        {
            scale = cam.aspect * 100 > 170 ? 1 : cam.aspect * 640 / 1136;
            sVect = vect * scale;
            trans.localScale = sVect;
        }
    }

    void Start () {
	
	}
}
