/*
 * Sets up an extra camera parked at 15000 on each axis, disabled and rendering into an 8 by 8
 * texture, and exposes static calls that switch it and its GameObject on and off. Awake stores the
 * camera, a look-at child and the host object in statics. The static members work only after an
 * instance has woken, and the last one to wake wins.
 */
using UnityEngine;

public class SanBoxCameraAgent : MonoBehaviour
{
    [SerializeField] public Camera mSanBoxCamera;
    [SerializeField] public Transform mSanBoxLookAt;

    private static Camera SanBoxCamera;
    private static Transform SanBoxLookAt;
    private static bool mSanBoxCameraIsEnable = false;


    void Awake()
    {
        SanBoxHost = this.gameObject;

        // SanBoxLookPosition returns this same point when no look target exists.
        this.transform.position = new Vector3(15000f, 15000f, 15000f);
        
        if(mSanBoxCamera == null)
        {
            mSanBoxCamera = GetComponent<Camera>();
        }
        if (mSanBoxCamera != null)
        {
            mSanBoxCamera.enabled = false;
            SanBoxCamera = mSanBoxCamera;

            // An 8 by 8 target with a 16-bit depth buffer, created up front, so the camera draws
            // into it and not to the screen.
            RenderTexture renderTexture = new RenderTexture( 8, 8 , 16, RenderTextureFormat.Default);

            renderTexture.useMipMap = false;
            renderTexture.generateMips = false;
            renderTexture.enableRandomWrite = false;
            renderTexture.Create();

            mSanBoxCamera.targetTexture = renderTexture;
        }

        if(mSanBoxLookAt == null)
        {
            if(this.transform.childCount > 0)
                mSanBoxLookAt = this.transform.GetChild(0);
        }

        if(mSanBoxLookAt != null)
        {
            SanBoxLookAt = mSanBoxLookAt;
        }

        mSanBoxCameraIsEnable = false;
    }

    public static bool SanBoxCameraIsEnable
    {
        get
        {
            return mSanBoxCameraIsEnable;
        }
    }



    public static Vector3 SanBoxLookPosition
    {
        get
        {
            if (SanBoxLookAt == null)
                return new Vector3(15000f, 15000f, 15000f);
            return SanBoxLookAt.position;
        }
    }

    static GameObject SanBoxHost = null;
    /// <summary>
    /// Enabling also activates the host object; with no camera it deactivates the host and reports
    /// the camera as disabled.
    /// </summary>
    public static void TurnOnSanBoxCamera()
    {
        if (SanBoxCamera != null)
        {
            SanBoxCamera.enabled = true;
            SanBoxHost.SetActive(true);
            mSanBoxCameraIsEnable = true;
        }
        else
        {
            SanBoxHost.SetActive(false);
            mSanBoxCameraIsEnable = false;
        }
    }

    public static void TurnOffSanBoxCamera()
    {
        mSanBoxCameraIsEnable = false;

        if (SanBoxCamera != null)
        {
            SanBoxCamera.enabled = false;
            SanBoxHost.SetActive(false);
        }
        else
        {
            SanBoxHost.SetActive(false);
        }
    }
}
