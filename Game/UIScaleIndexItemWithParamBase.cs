/*
 * Tweens a progress value from 0 to 1 with easeInCirc after a delay and reports it without
 * touching the transform. OnScaleIng gets the progress first, then _ScaleParamIn passes it to
 * OnParamScaleIng with this object. The start and end values are stored for subclasses that
 * override _ScaleParamIn; the base does not read them. At the end, OnScaleEnd receives the index
 * given to StartScale.
 */
using UnityEngine;

public class UIScaleIndexItemWithParamBase : MonoBehaviour {
		
	public UIDelegate.Dele<int> OnScaleEnd;
	public UIDelegate.Dele<float> OnScaleIng;
	public UIDelegate.Dele<GameObject, float> OnParamScaleIng;
	
	protected float _lastTime;
	protected int _index;
	protected object _startValue = new object();
	protected object _endValue = new object();
	
	public static UIScaleIndexItemWithParamBase Get(GameObject go)
	{
		UIScaleIndexItemWithParamBase item = go.transform.GetComponent<UIScaleIndexItemWithParamBase>();
		if(item == null)
		{
			item = go.AddComponent<UIScaleIndexItemWithParamBase>();						
		}
		
		return item;
	}
	
	public virtual void StartScale(int index, object startValue, object endValue, float lastTime, float delayTime)
	{
		_startValue = startValue;
		_endValue = endValue;
		_lastTime = lastTime;
		_index = index;

		// Stopping first keeps a restart from leaving two tweens calling _ScaleIng.
		iTween.Stop(gameObject);
		
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "delay", delayTime, "time", _lastTime, "easetype", iTween.EaseType.easeInCirc,
				"onupdatetarget", gameObject, "onupdate", "_ScaleIng",
				"oncompletetarget", gameObject, "oncomplete", "EndScale",
			"ignoretimescale", false));			
	}
	
	
	public virtual void EndScale()
	{
		_ScaleIng(1f);
		if(OnScaleEnd != null)
		{
			OnScaleEnd(_index);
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
