/*
 * Scales this object's local scale from a start vector to an end vector by tweening progress from
 * 0 to 1 with iTween, then raises OnScaleEnd. StartScale stores the values and starts the tween,
 * and iTween calls _ScaleIng by name on each update and EndScale at completion. Subclasses
 * override _ScaleIng to change what a step does.
 */
using UnityEngine;

public class UIScaleItem : MonoBehaviour {
	
	private bool _isBause = false;
	
	public UIDelegate.Dele OnScaleEnd;
	public UIDelegate.Dele<float> OnScaleIng;
	
	
	
	protected float _lastTime;
	protected Vector3 _startValue = Vector3.zero;
	protected Vector3 _endValue = Vector3.one;
	
	/// <summary>
	/// Returns false in every case and pauses nothing.
	/// </summary>
	public virtual bool Pause()
	{
		return false;
	}
	
	public static UIScaleItem Get(GameObject go)
	{
		UIScaleItem item = go.transform.GetComponent<UIScaleItem>();
		if(item == null)
		{
			item = go.AddComponent<UIScaleItem>();						
		}
		return item;
	}
	
	/// <summary>
	/// The shorter overloads default to no delay and easeInCirc.
	/// </summary>
	public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime)
	{
		StartScale(startValue, endValue, lastTime, 0f);
	}
	
	public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime, float delayTime)
	{
		StartScale(startValue, endValue, lastTime, delayTime, iTween.EaseType.easeInCirc);
	}
	
	public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime, float delayTime, iTween.EaseType tweenType)
	{
		_startValue = startValue;
		_endValue = endValue;
		_lastTime = lastTime;

		iTween.Stop(gameObject);
		
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", _lastTime, "delay", delayTime, "easetype", tweenType,
				"onupdatetarget", gameObject, "onupdate", "_ScaleIng",
				"oncompletetarget", gameObject, "oncomplete", "EndScale",
			"ignoretimescale", false));			
	}
	
	public virtual void EndScale()
	{
		// Progress 1 sets the scale exactly to the end value.
		_ScaleIng(1f);
		if(OnScaleEnd != null)
		{
			OnScaleEnd();
		}
	}
	
	protected virtual void _ScaleIng (float value)
	{
		// Example: start (0,0,0), end (2,2,2) and progress 0.25 give a scale of (0.5,0.5,0.5).
		Vector3 currentV = (_endValue - _startValue) * value;
		Vector3 start = _startValue;
			
		Vector3 scale = currentV + start;
		transform.localScale = scale;
		
		if(OnScaleIng != null)
		{
			OnScaleIng(value);
		}
	}
}
