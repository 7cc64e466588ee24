/*
 * Flies this object around the shared WaypointCam.waypoints loop. Each frame it turns part of the
 * way toward the current waypoint and moves along its own forward. Once close enough, it advances
 * to the next waypoint, wrapping back to the first.
 */
using UnityEngine;

/// <summary>脚本运行时,摄像机自动移动 </summary>
public class FlyCam : MonoBehaviour
{
	/// <summary> 转速</summary>
	public float rotateSpeed = 1f;
	/// <summary> 移动速度</summary>
	public float moveSpeed = 10f;
	
	/// <summary> 到达路点的距离阈值</summary>
	public float magnitudeMax = 10f;

	private int currentWaypoint;

	private void Update()
	{
		if (WaypointCam.waypoints.Length > 0) {
			//并不能保证是朝向waypoints[currentWaypoint].position,Vector3.forward的方向
			
			Vector3 direction = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x,WaypointCam.waypoints[currentWaypoint].position.y,WaypointCam.waypoints[currentWaypoint].position.z));
			Vector3 pos1 = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x,WaypointCam.waypoints[currentWaypoint].position.y,WaypointCam.waypoints[currentWaypoint].position.z);
			Quaternion rotation = Quaternion.LookRotation(pos1 - transform.position);
			// Slerp with t = deltaTime * rotateSpeed covers a fraction of the remaining turn each
			// frame: 0.02 at 50 fps with speed 1. The move then adds 10 × 0.02 = 0.2 units along
			// the new forward.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation,Time.deltaTime * rotateSpeed);
			//让摄像机的局部坐标的z向前。
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			transform.position = transform.position + forward*moveSpeed*Time.deltaTime;

			// direction holds the waypoint in this object's local space, so its magnitude is the
			// remaining distance. For example, with 5 waypoints, index 4 increments to 5 and wraps
			// to 0.
			if (direction.magnitude < magnitudeMax) {
				currentWaypoint++;
				if (currentWaypoint >= WaypointCam.waypoints.Length) {
					currentWaypoint = 0;
				}
			}
		}
	}
}
