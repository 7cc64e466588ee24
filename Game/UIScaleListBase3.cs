/*
 * Drives one linear iTween value from 0 to 1 across a whole list of GameObjects, and starts each
 * item in order as the value passes that item's share of the range. StartScale stores the list and
 * timings, resets the current index and starts the tween. The tween calls _ScaleIng on each update
 * and _EndScale on completion. Subclasses supply per-item behaviour through the virtual hooks, and
 * OnItemObjStart is raised as each item starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIScaleListBase3 : MonoBehaviour
{
    /// <summary>
    /// Break test event.
    /// </summary>
    public UIDelegate.BoolDele OnBreakTest = null;
    public UIDelegate.Dele OnEnd = null;
    public UIDelegate.Dele OnItemEnd = null;
    public UIDelegate.Dele<GameObject> OnItemObjStart = null;
    public UIDelegate.Dele<GameObject> OnItemObjEnd = null;

    protected List<GameObject> _objList = new List<GameObject>(); 

    protected Vector3 _startValue = Vector3.zero;
    protected Vector3 _endValue = Vector3.one;

    /// <summary>
    /// 每个项的过渡时间控制
    /// </summary>
    protected float _lastTime = 1.0f;
    /// <summary>
    /// 开始执行前的等待时间
    /// </summary>
    protected float _delayTime = 1.0f;

    /// <summary>
    /// 顺序动画之间的间隔时间
    /// </summary>
    protected float _itemLastTime = 0.3f;

    /// <summary>
    /// 当前执行索引
    /// </summary>
    private int _currIndex = -1;

    /// <summary>
    /// Returns the component already on the GameObject, adding one when none exists.
    /// </summary>
    public static UIScaleListBase3 Get(GameObject go)
    {
        var script = go.transform.GetComponent<UIScaleListBase3>();
        if(script == null)
        {
            script = go.AddComponent<UIScaleListBase3>();
        }
        return script;
    }
    /// <summary>
    /// This overload sets no start delay and keeps the current per-item interval.
    /// </summary>
    public virtual void StartScale(List<GameObject> list, Vector3 startValue, Vector3 endValue, float lastTime)
    {
        _objList = list;
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _delayTime = 0f;

        // A value of -1 means no item has started yet, so the first update starts from index 0.
        _currIndex = -1;
        _Start();
    }
    public virtual void StartScale(List<GameObject> list,  Vector3 startValue, Vector3 endValue, float lastTime , float itemLastTime ,  float delayTime)
    {
        _objList = list;
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _delayTime = delayTime;
        _itemLastTime = itemLastTime;

        _currIndex = -1;
        _Start();
    }

    public virtual void EndFlow()
    {

    }

    /// <summary>
    /// Subclasses can override this to supply a different item component for the given index.
    /// </summary>
    protected virtual ScaleIndexItem _GetFlowItem(int index)
    {
        return ScaleIndexItem.Get(_objList[index]);
    }
    /// <summary>
    /// 根据索引 开始移动
    /// </summary>
    /// <param name="index">流动元素索引</param>
    protected virtual void _StartID(int index)
    {
        var item = _GetFlowItem(index);
        
        if( OnItemObjStart != null )
        {
            OnItemObjStart(_objList[index]);
        }
    }

    /// <summary>
    /// Share of the total time per item: for example, 1.0 s over 4 items gives 0.25 s. An empty
    /// list returns the full time instead of dividing by zero.
    /// </summary>
    float _GetDivTime()
    {
        if (_objList.Count == 0)
        {
            return _lastTime;
        }
        return _lastTime / (float)_objList.Count;
    }

    protected virtual void _ScaleIndexIng(int index , float value)
    {
    }
    protected virtual void _ScaleIng(float value)
    {
        int length = _objList.Count;
        // For example, with 4 items a value of 0.3 gives index 1, so items 0 and 1 start if they
        // have not already. With an empty list the index clamps to -1 and nothing starts.
        int currIndex = (int)(value * length);
        // At completion value reaches exactly 1, so the index equals length and is held at the last item.
        // _currIndex only grows, so each index starts at most once.
        if (currIndex >= length)
        {
            currIndex = length - 1;
        }
        // Catches up on every index skipped between updates, so a long frame still starts each
        // item in order.
        while(_currIndex < currIndex)
        {
            _currIndex++;
            _StartID(_currIndex);
        }
    }
    protected virtual void _EndScale()
    {
    }

    protected virtual void _Start()
    {
        // iTween calls _ScaleIng and _EndScale by method name on this GameObject, so renaming them
        // breaks the callbacks.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "delay", _delayTime , "time", _lastTime, "easetype", iTween.EaseType.linear, "onupdatetarget", gameObject, "onupdate", "_ScaleIng", "oncompletetarget", gameObject, "oncomplete", "_EndScale", "ignoretimescale", false));
    }
   
    void _OnScaleIndexEnd()
    {
        if(OnItemEnd != null)
        {
            OnItemEnd();
        }
    }
    protected virtual void _EndScaleID(int index)
    {
    }

    void _TreOnEnd()
    {
        if (OnEnd != null)
        {
            OnEnd();
        }
    }
}
