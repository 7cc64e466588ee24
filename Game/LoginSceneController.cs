/*
 * On wake, copies the attached camera's position, rotation and field of view into static fields
 * and disables the camera, and Start then deactivates the object. OnDestroy clears only the camera
 * reference, so the stored pose stays readable.
 */
using UnityEngine;


public class LoginSceneController : MonoBehaviour
{
	public static Camera LoginSceneMainCamera     = null;
	public static Vector3 LoginCameraPosition     = Vector3.zero;
	public static Quaternion LoginCameraRotation  = Quaternion.identity;
	public static float LoginCameraFOV			  = 45.0f;
	
	void Awake()
	{
		LoginSceneMainCamera = GetComponent<Camera>();
		if(LoginSceneMainCamera != null)
		{
			LoginCameraPosition = gameObject.transform.position;
			LoginCameraRotation = gameObject.transform.rotation;
			LoginCameraFOV      = LoginSceneMainCamera.fieldOfView;
			if(LoginSceneMainCamera.enabled == true)
				LoginSceneMainCamera.enabled = false;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		LoginSceneMainCamera = null;
	}
}
