/*
 * Moves this object's local position from a start point along an offset by tweening progress from
 * 0 to 1 with iTween's spring easing. It reports progress and the end without an index. StartFlow
 * starts the tween, and iTween calls _FlowIn by name on each update and EndFlow at completion.
 */
using UnityEngine;

/// <summary>
/// Description of UILocalFlowBase.
/// </summary>
public class UILocalFlowBase : MonoBehaviour 
{
	public UIDelegate.Dele OnFlowEnd;
	public UIDelegate.Dele<GameObject> OnFlowObjectEnd;
	public UIDelegate.Dele<float> OnFlowIng;
	
	private int _index;
	private float _lastTime;
	private Vector3 _startPos = Vector3.zero;
	private Vector3 _flowLength = Vector3.zero;
	private Vector3 _currenPos = Vector3.zero;
	
	
	public static UILocalFlowBase Get(GameObject go)
	{
		UILocalFlowBase item = go.transform.GetComponent<UILocalFlowBase>();
		if(item == null)
		{
			item = go.AddComponent<UILocalFlowBase>();						
		}		
		return item;
	}
	
	public virtual void StartFlow(Vector3 startPos, Vector3 fFlowLength, float lastTime)
	{
		_startPos = startPos;
		_flowLength = fFlowLength;
		_currenPos = Vector3.zero;
		_lastTime = lastTime;
		
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", _lastTime, "easetype", iTween.EaseType.spring,
			"onupdatetarget", gameObject, "onupdate", "_FlowIn",
			"oncompletetarget", gameObject, "oncomplete", "EndFlow",
			"ignoretimescale", false));	
	}
	
	/// <summary>
	/// Ends the flow.
	/// </summary>
	public virtual void EndFlow()
	{
		// Progress 1 puts the object exactly at start plus offset before OnFlowEnd and then
		// OnFlowObjectEnd run.
		_FlowIn(1f);
		if(OnFlowEnd != null)
		{
			OnFlowEnd();
		}
		
		if(OnFlowObjectEnd != null)
		{
			OnFlowObjectEnd(gameObject);
		}
	}
	
	private void _FlowIn(float value)
	{
		// Example: offset (40,0,0) at progress 0.5 adds (20,0,0) to the start position.
		_currenPos = _flowLength * value;
		transform.localPosition = _startPos + _currenPos;
		
		if(OnFlowIng != null)
		{
			OnFlowIng(value);
		}
	}
}
