/*
 * Tweens progress from 0 to 1 with easeInCirc after a delay, reports it through OnScaleIng, and
 * raises OnScaleEnd without changing the transform. The start and end vectors are stored but not
 * read.
 */
using UnityEngine;

public class UIScaleItemN3 : MonoBehaviour {
	
	public UIDelegate.Dele OnScaleEnd;
	public UIDelegate.Dele<float> OnScaleIng;
	
	
	
	protected float _lastTime;
	protected Vector3 _startValue = Vector3.zero;
	protected Vector3 _endValue = Vector3.one;
	
	public static UIScaleItemN3 Get(GameObject go)
	{
		UIScaleItemN3 item = go.transform.GetComponent<UIScaleItemN3>();
		if(item == null)
		{
			item = go.AddComponent<UIScaleItemN3>();						
		}
		return item;
	}
	
	public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime, float delayTime)
	{
		_startValue = startValue;
		_endValue = endValue;
		_lastTime = lastTime;
		
		// Stopping first replaces any tween already running on this object.
		iTween.Stop(gameObject);
		
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", _lastTime, "delay", delayTime, "easetype", iTween.EaseType.easeInCirc,
			"onupdatetarget", gameObject, "onupdate", "_ScaleIng",
			"oncompletetarget", gameObject, "oncomplete", "EndScale",
			"ignoretimescale", false));			
	}
	
	protected virtual void _ScaleIng (float value)
	{
		if(OnScaleIng != null)
		{
			OnScaleIng(value);
		}
	}
	
	/// <summary>
	/// Handlers stay assigned after the end, so a later StartScale reports to the same listeners.
	/// </summary>
	public virtual void EndScale()
	{
		_ScaleIng(1f);
		if(OnScaleEnd != null)
		{
			OnScaleEnd();
		}
	}
	
}
