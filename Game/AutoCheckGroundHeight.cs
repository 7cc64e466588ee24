/*
 * Each frame after all Update calls, keeps the object's X and Z but sets its Y to the ground
 * height beneath it, or -100 when nothing is hit.
 */
using UnityEngine;

public class AutoCheckGroundHeight : MonoBehaviour {
	public AutoCheckGroundHeight(){
	}
	
	// Update is called once per frame
	void LateUpdate () {
        Vector2 vec2 = Vector2.zero;
        vec2.x = transform.position.x;
        vec2.y = transform.position.z;

        Vector3 pos = Vector3.zero;
        pos.x = transform.position.x;
        pos.y = NavigationCommon.GetGroundHeight(vec2);
        pos.z = transform.position.z;

		transform.position = pos;
	}
}
