/*
 * Turns this object by tweening progress from 0 to 1 with easeInCirc and setting its local Euler
 * angles to the start angles plus progress times the angle difference. iTween calls _FlowIn by
 * name on each update and EndFlow at completion.
 */
using UnityEngine;

/// <summary>
/// Description of UIRotationBase.
/// </summary>
public class UIRotationBase : MonoBehaviour
{
	public UIDelegate.Dele OnFlowEnd;   //  旋转结束回调
	public UIDelegate.Dele<float> OnFlowIng; // 旋转中回调
	
	private float _lastTime;
	private Vector3 _startPos = Vector3.zero; // 起始角度
	private Vector3 _flowLength = Vector3.zero; // 旋转的角度差
	private Vector3 _currenPos = Vector3.zero; // 当前偏移
	
	public static UIRotationBase Get(GameObject go)
	{
		UIRotationBase item = go.transform.GetComponent<UIRotationBase>();
		if(item == null)
		{
			item = go.AddComponent<UIRotationBase>();						
		}		
		return item;
	}
	
	public virtual void StartRotation(Vector3 startPos, Vector3 fFlowLength, float lastTime)
	{
		_startPos = startPos;
		_flowLength = fFlowLength;
		_currenPos = Vector3.zero;
		_lastTime = lastTime;
		
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", _lastTime, "easetype", iTween.EaseType.easeInCirc,
			"onupdatetarget", gameObject, "onupdate", "_FlowIn",
			"oncompletetarget", gameObject, "oncomplete", "EndFlow",
			"ignoretimescale", false));	
	}
	
	/// <summary>
	/// Ends the flow.
	/// </summary>
	public virtual void EndFlow()
	{
		// Progress 1 leaves the angles exactly at start plus difference before OnFlowEnd runs.
		_FlowIn(1f);
		if(OnFlowEnd != null)
		{
			OnFlowEnd();
		}
	}
	
	private void _FlowIn(float value)
	{
		_currenPos = _flowLength * value;
		// Euler angles are interpolated directly, so start (0,0,0) and difference (0,0,360) give
		// (0,0,180) at progress 0.5 and make a full turn.
		transform.localEulerAngles = _startPos + _currenPos;
		
		// 如果旋转过程中，返回旋转的进程
		if(OnFlowIng != null)
		{
			OnFlowIng(value);
		}
	}
}
