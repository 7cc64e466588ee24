/*
 * Animates one indexed value with an iTween run from 0 to 1, and leaves how the value is computed
 * and applied to subclasses. StartFlow stores the start and length, stops any running iTween on
 * the GameObject and starts a new one. That tween calls _FlowIn on each update and EndFlow on
 * completion. _FlowIn computes and applies the current value and reports progress through
 * OnFlowIng. EndFlow applies the final value and reports the index through OnFlowEnd.
 */
using HayUtil;
using UnityEngine;

/// <summary>
/// 参数流动效果
/// Vector,float 
/// </summary>
public class UIValueIndexItemTemplete<T> : MonoBehaviour
{
    public UIDelegate.Dele<int> OnFlowEnd = null;
    public UIDelegate.Dele<int, float> OnFlowIng = null;

    protected int _index;

    protected T _startPos = default(T);
    protected T _flowLength = default(T);
    protected T _currenPos = default(T);

    float _lastTime;

    public static UIValueIndexItemTemplete<T> Get(GameObject go)
    {
        var script = go.transform.GetComponent<UIValueIndexItemTemplete<T>>();
        if (script == null)
        {
            script = go.AddComponent<UIValueIndexItemTemplete<T>>();
        }
        return script;
    }

    public virtual void StartFlow(int index , T startPos, T fFlowLength, float lastTime)
    {
        // The shorter overloads default to no delay and spring easing.
        StartFlow(index , startPos, fFlowLength, lastTime, 0.0f);
    }
    public virtual void StartFlow(int index, T startPos, T fFlowLength, float lastTime , float delayTime)
    {
        StartFlow(index , startPos, fFlowLength, lastTime, delayTime, iTween.EaseType.spring);
    }
    public virtual void StartFlow(int index , T startPos, T fFlowLength, float lastTime , float delayTime , iTween.EaseType flowType)
    {
        _startPos = startPos;
        _flowLength = fFlowLength;
        _currenPos = _startPos;

        _lastTime = lastTime;
        _index = index;

        // Stopping first keeps an earlier flow on this object from going on updating it.
        iTween.Stop(base.gameObject);
        iTween.ValueTo(base.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", _lastTime, "delay", delayTime,  "easetype", flowType, "onupdatetarget", base.gameObject, "onupdate", "_FlowIn", "oncompletetarget", base.gameObject, "oncomplete", "EndFlow", "ignoretimescale", false));
    }

    public virtual void EndFlow()
    {
        HayUtil.Debug.LogWarning("EndFlow:");
        // Forcing value 1 makes the item end exactly at start plus length, whatever the easing
        // produced on its last update.
        _FlowIn(1);
        if(OnFlowEnd != null)
        {
            OnFlowEnd(_index);
        }
    }

    protected virtual void _FlowIn(float value)
    {
        _currenPos = _GetCurrentValue(value);
        _SetCurrentValue();

        if( OnFlowIng != null )
        {
            OnFlowIng(_index , value);
        }
    }

    protected virtual void _SetCurrentValue()
    {

    }

    /// <summary>
    /// The base returns default(T); subclasses override this to turn progress into a value.
    /// </summary>
    protected virtual T _GetCurrentValue(float value)
    {
        return default(T);
    }
}
