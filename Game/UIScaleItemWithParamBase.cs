/*
 * Tweens progress from 0 to 1 linearly after a delay and reports it without touching the
 * transform. OnScaleIng gets the progress first, then _ScaleParamIn passes it with this object to
 * OnParamScaleIng. Start and end values are kept as objects for subclasses such as
 * UIScaleItemWithParam; the base ignores them.
 */
using UnityEngine;

public class UIScaleItemWithParamBase : MonoBehaviour {
	
	
	public UIDelegate.Dele OnScaleEnd;
	public UIDelegate.Dele<float> OnScaleIng;
	public UIDelegate.Dele<GameObject, float> OnParamScaleIng;
	
	
	
	protected float _lastTime;
	protected object _startValue = new object();
	protected object _endValue = new object();
	
	public static UIScaleItemWithParamBase Get(GameObject go)
	{
		UIScaleItemWithParamBase item = go.transform.GetComponent<UIScaleItemWithParamBase>();
		if(item == null)
		{
			item = go.AddComponent<UIScaleItemWithParamBase>();	
		}
		
		return item;
	}
	
	public virtual void StartScale(object startValue, object endValue, float lastTime, float delayTime)
	{
		_startValue = startValue;
		_endValue = endValue;
		_lastTime = lastTime;

		// Stopping first keeps a restart from leaving two tweens calling _ScaleIng.
		iTween.Stop(gameObject);
		
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "delay", delayTime, "time", _lastTime, "easetype", iTween.EaseType.linear,
				"onupdatetarget", gameObject, "onupdate", "_ScaleIng",
				"oncompletetarget", gameObject, "oncomplete", "EndScale",
			"ignoretimescale", false));			
	}
	
	
	public virtual void EndScale()
	{
		// Progress 1 reaches both progress callbacks once more before OnScaleEnd runs.
		_ScaleIng(1f);
		if(OnScaleEnd != null)
		{
			OnScaleEnd();
		}
	}
	
	protected virtual void _ScaleIng (float value)
	{		
		if(OnScaleIng != null)
		{
			OnScaleIng(value);
		}
		
		_ScaleParamIn(value);
	}
		
	protected virtual void _ScaleParamIn (float value)
	{		
		if(OnParamScaleIng != null)
		{
			OnParamScaleIng(gameObject, value);
		}
	}
		
}
