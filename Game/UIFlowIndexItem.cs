/*
 * Moves this object's local position along a straight offset by tweening a progress value from 0
 * to 1 with iTween, and reports each step and the finish together with the item's index. StartFlow
 * stores the path and starts the tween. iTween then calls _FlowIn by name on each update and
 * EndFlow once at completion.
 */
using UnityEngine;

/// <summary>
/// Moves an object by an offset over time and reports progress by index.
/// </summary>
public class UIFlowIndexItem : MonoBehaviour {
	public UIDelegate.Dele<int> OnFlowEnd;
	public UIDelegate.Dele<int, float> OnFlowIng;
	
	protected int _index;
	private float _lastTime;
	private Vector3 _startPos = Vector3.zero;
	private Vector3 _flowLength = Vector3.zero;
	private Vector3 _currenPos = Vector3.zero;
	
	/// <summary>
	/// Reuses an existing UIFlowIndexItem on the object or adds one, so repeated calls share one
	/// component and its callbacks.
	/// </summary>
	public static UIFlowIndexItem Get(GameObject go)
	{
		UIFlowIndexItem item = go.transform.GetComponent<UIFlowIndexItem>();
		if(item == null)
		{
			item = go.AddComponent<UIFlowIndexItem>();						
		}
		
		return item;
	}
	
	
	
	/// <summary>
	/// The shorter overloads fill in no delay and spring easing.
	/// </summary>
	public virtual void StartFlow(int index, Vector3 startPos, Vector3 fFlowLength, float lastTime)
	{
		StartFlow(index, startPos, fFlowLength, lastTime, 0f);
	}
	
	
	/// <summary>
	/// Starts the flow.
	/// </summary>
	/// <param name="startPos">Start position.</param>
	/// <param name="fFlowLength">F flow length.</param>
	/// <param name="lastTime">Last time.</param>
	public virtual void StartFlow(int index, Vector3 startPos, Vector3 fFlowLength, float lastTime, float delayTime)
	{
		StartFlow(index, startPos, fFlowLength, lastTime, delayTime, iTween.EaseType.spring);
	}							
	
	public virtual void StartFlow(int index, Vector3 startPos, Vector3 fFlowLength, float lastTime, float delayTime, iTween.EaseType flowType)
	{
		_startPos = startPos;
		_flowLength = fFlowLength;
		_currenPos = Vector3.zero;
		_lastTime = lastTime;
		_index = index;
		
		// Stops any tween already running on this object, so a restart does not leave two tweens
		// driving _FlowIn.
		iTween.Stop(gameObject);
		// The callback methods are named by string, so renaming _FlowIn or EndFlow breaks these
		// calls without a compile error.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", _lastTime, "delay", delayTime, "easetype", flowType,
						"onupdatetarget", gameObject, "onupdate", "_FlowIn",
						"oncompletetarget", gameObject, "oncomplete", "EndFlow",
			"ignoretimescale", false));	
	}
	
	public virtual void EndFlow()
	{
		// Snaps to progress 1 so the object ends exactly at start plus offset, whatever the eased
		// value was on the last update.
		_FlowIn(1f);
		if(OnFlowEnd != null)
		{
			OnFlowEnd(_index);
		}
	}
	
	
	
	protected virtual void _FlowIn (float value)
	{
		// Example: start (0,0,0), offset (0,200,0) and progress 0.5 put the object at (0,100,0).
		_currenPos = _flowLength * value;
		transform.localPosition = _startPos + _currenPos;
		
		if(OnFlowIng != null)
		{
			OnFlowIng(_index, value);
		}
	}
}
