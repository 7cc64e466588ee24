/*
 * Publishes every Transform under this object, itself included, as the static waypoints array that
 * FlyCam follows. The array is refreshed in Awake and, when draw is set, in OnDrawGizmos, which
 * draws solid and wire spheres at each point.
 */
using UnityEngine;

/// <summary> 摄像机的路线,显示摄像机运行的轨迹元素 </summary>
public class WaypointCam : MonoBehaviour {
	public static Transform[]waypoints;
	
	/// <summary> 轨迹路线颜色</summary>
	public Color WaypointsColor=new Color(1, 0, 0, 1);
	/// <summary> 运动轨迹,gizmos中绘制</summary>
	public bool draw = true;
	
	private void Awake()
	{
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}
	
	private void OnDrawGizmos()
	{
		if (draw) {
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform waypoint in waypoints)
			{
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(waypoint.position , 1.0f);
				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(waypoint.position , 6.0f);
			}
		}
	}
}
