using UnityEngine;

/// <summary>
/// Rotates the main camera around a fixed world point about the Y axis.
/// </summary>
public class TestComponent : MonoBehaviour
{

	public float rotateUp;
	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// rotateUp is in degrees per second, so the speed does not depend on frame rate.
		float angle = Time.deltaTime * rotateUp;
	
		Camera.main.transform.RotateAround (new Vector3(-29.98f,21.15f,-0.41f), new Vector3(0f,1f,0f), angle);

	}

}
