/*
 * Moves a GameObject along a straight offset over time. An iTween value runs from 0 to 1, and each
 * update places the object at the start position plus the offset times that value. Callbacks fire
 * at start, on each update, and at the end. EndFlow snaps to the full offset before the end
 * callbacks.
 */
using UnityEngine;

public class UIFlowItemBase : MonoBehaviour
{
    public UIDelegate.Dele<GameObject> OnFlowObjStart;
    public UIDelegate.Dele<GameObject> OnFlowObjEnd;

    public UIDelegate.Dele OnFlowStart;
    public UIDelegate.Dele OnFlowEnd;
    public UIDelegate.Dele<float> OnFlowIng;


    private float _lastTime;
    private bool _isLocal = false;
    private Vector3 _startPos = Vector3.zero;
    private Vector3 _flowLength = Vector3.zero;//飘动的像素量
    private Vector3 _currenPos = Vector3.zero;//当前坐标


    /// <summary>
    /// Returns the existing component or adds one, so repeated calls share a single instance.
    /// </summary>
    public static UIFlowItemBase Get(GameObject go)
    {
        UIFlowItemBase flowItem = go.transform.GetComponent<UIFlowItemBase>();
        if (null == flowItem)
        {
            flowItem = go.AddComponent<UIFlowItemBase>();
        }
        return flowItem;
    }


    /// <summary>
    /// Uses no delay, linear easing and world-space positioning.
    /// </summary>
    public virtual void StartFlow(Vector3 startPos, Vector3 fFlowLength, float lastTime)
    {
        StartFlow(startPos, fFlowLength, lastTime, 0f, iTween.EaseType.linear, false);
    }


    public virtual void StartFlow(Vector3 startPos, Vector3 fFlowLength, float lastTime, float delayTime, iTween.EaseType easeType, bool isLocal)
    {
        _startPos = startPos;
        _flowLength = fFlowLength;
        _currenPos = Vector3.zero;
        _lastTime = lastTime;
        _isLocal = isLocal;

        if (OnFlowStart != null)
        {
            OnFlowStart();
        }

        if (OnFlowObjStart != null)
        { 
            OnFlowObjStart(gameObject); 
        }

        // Stops any running tween on this object so a restart does not fight an earlier flow.
        iTween.Stop(gameObject);
        // iTween calls _FlowIn and EndFlow by name, so renaming either breaks updates or
        // completion.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", _lastTime, 
            "delay", delayTime, "easetype", easeType,
            "onupdatetarget", gameObject, "onupdate", "_FlowIn",
            "oncompletetarget", gameObject, "oncomplete", "EndFlow", 
            "ignoretimescale", false));
    }

    public virtual void EndFlow()
    {
        // Forces value 1.0 so the object ends exactly at start plus offset.
        _FlowIn(1.0f);

        if (OnFlowEnd != null)
        { 
            OnFlowEnd();
        }

        if (OnFlowObjEnd != null)
        { 
            OnFlowObjEnd(gameObject); 
        }
    }

    void _FlowIn(float value)
    {
        // Example: offset (0,100,0) at value 0.5 gives (0,50,0), added to the start position.
        _currenPos = _flowLength * value;

        if (_isLocal == false)
        {
            transform.position = _startPos + _currenPos;
        }
        else
        {
            transform.localPosition = _startPos + _currenPos;
        }

        if (OnFlowIng != null)
        {
            OnFlowIng(value);
        }
    }
}
