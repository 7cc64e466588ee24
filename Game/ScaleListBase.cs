/*
 * Scales a list of objects one after another from a start localScale to an end localScale using
 * iTween. ScaleListBase waits out a delay with a zero-length tween, then starts item 0. Each
 * item's ScaleIndexItem runs its own tween and reports back through OnScaleEnd. The list then
 * fires its per-item callbacks, asks OnBreakTest whether to stop, and starts the next index. OnEnd
 * fires once the list is exhausted or the break test returns true.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScaleIndexItem : MonoBehaviour
{
    /// <summary>
    /// Set by ScaleListBase each time the item starts, replacing any earlier handler, so a shared
    /// item reports only to the last list that started it.
    /// </summary>
    public UIDelegate.Dele<int> OnScaleEnd;
    public UIDelegate.Dele<int, float> OnScaleIng;

    protected int _index;
    protected float _lastTime = 0;
    protected Vector3 _startValue = Vector3.zero;
    protected Vector3 _endValue = Vector3.one;

    public ScaleIndexItem()
    {
    }

    public static ScaleIndexItem Get(GameObject go)
    {
        ScaleIndexItem ret = go.transform.GetComponent<ScaleIndexItem>();
        if (ret == null)
        {
            ret = go.AddComponent<ScaleIndexItem>();
        }
        return ret;
    }

    /// <summary>
    /// 缩放
    /// </summary>
    /// <param name="index">索引</param>
    /// <param name="startValue">缩放开始值</param>
    /// <param name="endValue">缩放结束值</param>
    /// <param name="lastTime">缩放时间</param>
    public virtual void StartScale(int index, Vector3 startValue, Vector3 endValue, float lastTime)
    {
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _index = index;
        // The start scale is applied before activation, so the object appears at its start scale.
        _ScaleIng(0);
        gameObject.SetActive(true);
        // iTween calls _ScaleIng and EndScale by name on this GameObject, so renaming either stops
        // updates or completion. The eased value runs from 0 to 1.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f,
                                                "to", 1f,
                                                "time", _lastTime,
                                                "easetype", iTween.EaseType.easeInCirc,
                                                "onupdatetarget", gameObject,
                                                "onupdate", "_ScaleIng",
                                                "oncompletetarget", gameObject,
                                                "oncomplete", "EndScale",
                                                "ignoretimescale", false));
    }

    public virtual void EndScale()
    {
        // Snaps to the exact end scale before reporting, since the last update may stop short of
        // 1.
        _ScaleIng(1);
        if (OnScaleEnd != null)
        {
            OnScaleEnd(_index);
        }
    }

    protected virtual void _ScaleIng(float value)
    {
        // Linear blend: a start of (0,0,0), an end of (2,2,2) and a value of 0.25 give
        // (0.5,0.5,0.5).
        Vector3 temp = (_endValue - _startValue) * value;
        Vector3 newPos = temp + _startValue;
        transform.localScale = newPos;

        if (OnScaleIng != null)
        {
            OnScaleIng(_index, value);
        }
    }
}

public class ScaleListBase : MonoBehaviour
{
    public UIDelegate.BoolDele OnBreakTest;
    public UIDelegate.Dele OnEnd;
    public UIDelegate.Dele OnItemEnd;
    public UIDelegate.Dele<GameObject> OnItemObjStart;
    public UIDelegate.Dele<GameObject> OnItemObjEnd;

    protected List<GameObject> _objList = new List<GameObject>();
    protected Vector3 _startValue = Vector3.zero;
    protected Vector3 _endValue = Vector3.one;
    protected float _lastTime = 1f;
    protected float _delayTime = 1;

    public ScaleListBase()
    {
    }

    public static ScaleListBase Get(GameObject go)
    {
        ScaleListBase ret = go.transform.GetComponent<ScaleListBase>();
        if (ret == null)
        {
            ret = go.AddComponent<ScaleListBase>();
        }
        return ret;
    }

    public virtual void StartScale(List<GameObject> list, Vector3 startValue, Vector3 endValue, float lastTime)
    {
        // Keeps the caller's list object itself, so later changes to that list affect which items
        // are scaled.
        _objList = list;
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _delayTime = 0;

        _Start();
    }

    public virtual void StartScale(List<GameObject> list, Vector3 startValue, Vector3 endValue, float lastTime, float delayTime)
    {
        _objList = list;
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _delayTime = delayTime;

        _Start();
    }

    public virtual void EndFlow()
    {

    }

    protected virtual ScaleIndexItem _GetFlowItem(int index)
    {
        return ScaleIndexItem.Get(_objList[index]);
    }

    /// <summary>
    /// An out-of-range index means the list is done, and _EndScaleID then gets index + 1, also out
    /// of range, so it fires OnEnd. With three items, item 2 ending calls _StartID(3), then
    /// _EndScaleID(4), then OnEnd. An empty list ends at once the same way.
    /// </summary>
    protected virtual void _StartID(int index)
    {
        if (_objList.Count > index)
        {
            ScaleIndexItem item = _GetFlowItem(index);
            if (OnItemObjStart != null)
            {
                OnItemObjStart(_objList[index]);
            }
            item.OnScaleEnd = _EndScaleID;
            item.OnScaleIng = _ScaleIndexIng;
            item.StartScale(index, _startValue, _endValue, _lastTime);
        }
        else
        {
            _EndScaleID(index + 1);
        }
    }

    protected virtual void _ScaleIndexIng(int index, float value)
    {

    }

    protected virtual void _ScaleIng(float value)
    {
      
    }

    protected virtual void _EndScale()
    {
        _StartID(0);
    }

    protected virtual void _Start()
    {
        // A zero-length tween used only as a delay timer, after which _EndScale starts item 0.
        // iTween looks these methods up by name, so they must keep their names.
        iTween.ValueTo(gameObject, iTween.Hash( "from", 0f,
                                                "to", 1f, 
                                                "delay", _delayTime,
                                                "time", 0,
                                                "easetype", iTween.EaseType.easeInCirc,
                                                "onupdatetarget", gameObject,
                                                "onupdate", "_ScaleIng",
                                                "oncompletetarget", gameObject,
                                                "oncomplete", "_EndScale",
                                                "ignoretimescale", false));
    }

    private void _OnScaleIndexEnd()
    {
        if(OnItemEnd != null)
        {
            OnItemEnd();
        }
    }

    /// <summary>
    /// Runs per item in this order: OnItemObjEnd with the object, OnItemEnd, then the break test.
    /// Stopping still fires OnEnd, and the remaining items are never started.
    /// </summary>
    protected virtual void _EndScaleID(int index)
    {
        
        if (_objList.Count > index)
        {
            if (OnItemObjEnd != null)
            {
                OnItemObjEnd(_objList[index].gameObject);
            }
            _OnScaleIndexEnd();
            bool breakTest = false;
            if (OnBreakTest != null)
            {
                breakTest = OnBreakTest();
            }
            if (breakTest)
            {
                _TreOnEnd();
            }
            else
            {
                _StartID(index + 1);
            }
        }
        else
        {
            _TreOnEnd();
        }
    }

    private void _TreOnEnd()
    {
        if (OnEnd != null)
        {
            OnEnd();
        }
    }
}
