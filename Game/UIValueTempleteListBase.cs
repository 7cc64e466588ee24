/*
 * Plays per-item value flows one after another, with each GameObject animated by its own
 * UIValueIndexItemTemplete. StartFlow stores the items and their matching start and end lists,
 * resets the index and starts item 0. When an item's flow ends, its callback reaches _EndFlowID,
 * which raises the item-end events and starts the next item unless IsWaiting is set. With
 * IsWaiting set, the finished index is kept and Next must be called to continue. Once the index
 * passes the last item, OnEnd is raised.
 */
using System;
using System.Collections.Generic;
using HayUtil;
using UnityEngine;

/// <summary>
/// 快速创建一个顺序执行动画 （支持，颜色，坐标，等）
/// T 为参数类型 Vector3/float/flag
/// </summary>
public class UIValueTempleteListBase<T> : MonoBehaviour
{
    /// <summary>
    /// 是否正在等待
    /// </summary>
    public bool IsWaiting = false;

    /// <summary>
    /// 项目移动更新事件 GameObject:item; float:Flow Value;
    /// </summary>
    public UIDelegate.Dele<GameObject,float> OnItemFlowIng;

    /// <summary>
    /// 项目流动开始事件
    /// </summary>
    public UIDelegate.Dele<GameObject> OnItemStart;
    /// <summary>
    /// 项目流动结束事件
    /// </summary>
    public UIDelegate.Dele<GameObject> OnItemEnd;
    /// <summary>
    /// Raised with the index of each item whose flow has ended, after OnItemEnd.
    /// </summary>
    public UIDelegate.Dele<int> OnItemBack;
    /// <summary>
    /// 动画流动结束
    /// </summary>
    public UIDelegate.Dele OnEnd;


    /// <summary>
    /// 每个流动动画之间的延迟时间
    /// </summary>
    protected float _delayTime;

    /// <summary>
    /// 流动项目
    /// </summary>
    protected List<GameObject> _objList = new List<GameObject>();

    /// <summary>
    /// Start and end values are read at the same index as _objList, so both lists must be at least
    /// as long as the item list.
    /// </summary>
    protected List<T> _startPosList = new List<T>();
    protected List<T> _endPosList = new List<T>();
    /// <summary>
    /// Only the six-argument StartFlow changes the easing; the other overloads keep the last value,
    /// which is spring at first.
    /// </summary>
    protected iTween.EaseType _flowType = iTween.EaseType.spring;
    /// <summary>
    /// 单个动画持续时间
    /// </summary>
    protected float _lastTime = 1.0f;

    /// <summary>
    /// Set to 0 on start and to the finished index while IsWaiting is set; Next starts the item
    /// after it.
    /// </summary>
    protected int _currentIndex = 0;

    public static UIValueTempleteListBase<T> Get(GameObject go)
    {
        var script = go.transform.GetComponent<UIValueTempleteListBase<T>>();
        if (script == null)
        {
            script = go.AddComponent<UIValueTempleteListBase<T>>();
        }
        return script;
    }


    /// <summary>
    /// 开始流动，根据起始点，终点 ，流动持续时间，更新流动事件
    /// </summary>
    public virtual void StartFlow(List<GameObject> list , List<T> startPosList, List<T> endPosList, float lastTime)
    {
        // This overload keeps the previous delay, which is 0 until set.
        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;


        _currentIndex = 0;
        _SetVisible();
        // Starting runs synchronously into _StartFlowID, so an empty list raises OnEnd before
        // StartFlow returns.
        _StartFlowID(0);
    }
    public virtual void StartFlow(List<GameObject> list, List<T> startPosList, List<T> endPosList, float lastTime, float delayTime)
    {
        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;
        _delayTime = delayTime;

        _currentIndex = 0;
        _SetVisible();
        _StartFlowID(0);
    }
    public virtual void StartFlow(List<GameObject> list,  List<T> startPosList, List<T> endPosList, float lastTime , float delayTime , iTween.EaseType flowType)
    {
        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;
        _delayTime = delayTime;
        _flowType = flowType;

        _currentIndex = 0;
        _SetVisible();
        _StartFlowID(0);
    }


    public virtual void EndFlow()
    {

    }


    /// <summary>
    /// Used with IsWaiting: starts the item after the one that last finished.
    /// </summary>
    public virtual void Next()
    {
        _currentIndex++;
        _StartFlowID(_currentIndex);
    }

    void _SetVisible()
    {
    }

    /// <summary>
    /// 根据索引 开始移动
    /// </summary>
    /// <param name="index">流动元素索引</param>
    protected virtual void _StartFlowID(int index)
    {
        // Past the last item, control passes to _EndFlowID with an index that also fails its
        // bounds check, and that check raises OnEnd.
        if (_objList.Count > index)
        {
            var startPos = _startPosList[index];
            var endPos = _endPosList[index];
            var item = _GetFlowItem(_objList[index]);
            _objList[index].SetActive(true);
            if (OnItemStart != null)
            {
                OnItemStart(item.gameObject);
            }
            // The item callbacks are reassigned on each start, so a component shared between lists
            // reports to the list that started it most recently.
            item.OnFlowEnd = _EndFlowID;
            item.OnFlowIng = _FlowIng;
            // Each item waits this delay before its own tween begins, so items play back to back
            // with that gap; subclasses can vary it by index.
            float time = _getDelayTime(index);
            // The item receives the length from _GetLength, not the end value itself.
            item.StartFlow(index, startPos, _GetLength(index), _lastTime, time, _flowType);
        }
        else
        {
            _EndFlowID(index + 1);
        }
    }

    /// <summary>
    /// 获取流动及建之间的间隔时间
    /// </summary>
    protected virtual float _getDelayTime(int index)
    {
        return _delayTime;
    }

    protected virtual UIValueIndexItemTemplete<T> _GetFlowItem(GameObject go)
    {
        return UIValueIndexItemTemplete<T>.Get(go);
    }
    /// <summary>
    /// 当前项目流动
    /// </summary>
    /// <param name="index"></param>
    /// <param name="value"></param>
    protected virtual void _FlowIng(int index, float value)
    {
        if( OnItemFlowIng != null )
        {
            OnItemFlowIng(_objList[index].gameObject,value);
        }
    }

   

    /// <summary>
    /// The base returns default(T); a subclass such as UIVectorTemplteList returns end minus start.
    /// </summary>
    protected virtual T _GetLength(int index)
    {
        var startPos = _startPosList[index];
        var endPos = _endPosList[index];

        return default(T);
    }
    /// <summary>
    /// 当前流动结束
    /// </summary>
    /// <param name="index"></param>
    protected virtual void _EndItem(int index)
    {
        if(OnItemEnd != null)
        {
            OnItemEnd(_objList[index].gameObject);
        }
        if(OnItemBack != null)
        {
            OnItemBack(index);
        }
    }
    /// <summary>
    /// 当前顺序动画单独项结束
    /// </summary>
    /// <param name="index"></param>
    protected virtual void _EndFlowID(int index)
    {
        // This bounds check also handles the index passed from _StartFlowID once the list is used
        // up.
        if ((_objList.Count) > index)
        {
            _EndItem(index);
            // While waiting, the finished index is stored instead of the next item being started.
            if(IsWaiting)
            {
                _currentIndex = index;
            }
            else
            {
                _StartFlowID(index + 1);
            }
        }
        else
        {
            _TreOnEnd();
        }
    }


    void _TreOnEnd()
    {
        if(OnEnd != null)
        {
            OnEnd();
        }
    }
}
